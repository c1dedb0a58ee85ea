/*
 * Starts one download coroutine for each index from k up to n-1, fetching numbered images from a
 * fixed host. Each successful download overwrites texture2D, so the field ends up holding
 * whichever image finished last. If n <= k, nothing starts.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 出来服务器图片
/// </summary>
public class MS_download_image : MonoBehaviour
{

    public Texture2D texture2D;

    public void StartDownLoad(int k, int n)
    {
       

        for (int i = k; i < n; i++)
        {
            string urlPath = "http://192.168.1.30/imgs/image%20(" + i + ").jpg";
            StartCoroutine(DownLoad_image(urlPath));
        }
    }



    
    IEnumerator DownLoad_image(string path)
    {
        WWW W_DownLoad = new WWW(path);
      
        yield return W_DownLoad;
        if (string.IsNullOrEmpty(W_DownLoad.error))
            texture2D = W_DownLoad.texture;
        
    }
}
