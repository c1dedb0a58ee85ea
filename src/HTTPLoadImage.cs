using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class HTTPLoadImage : MonoBehaviour
{
    public Callback<string, byte[]> callback;
    public void loadImage(string url, Callback<string, byte[]> callback)
    {
        StartCoroutine(LoadImg(url));
        this.callback = callback;
    }
    IEnumerator LoadImg(string url)
    {
        WWW www = new WWW(url);
        yield return www;
        if(www.error == null)
        {
            callback("OK", www.bytes);
        }
        else
        {
            Debug.Log("++++++++++++++++++" + www.error);
            callback("Error",null);
        }
    }
}
