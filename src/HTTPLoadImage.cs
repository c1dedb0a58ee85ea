/*
 * Downloads a URL with WWW in a coroutine and reports the result to a callback, either as ("OK",
 * bytes) or as ("Error", null).
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class HTTPLoadImage : MonoBehaviour
{
    public Callback<string, byte[]> callback;
    public void loadImage(string url, Callback<string, byte[]> callback)
    {
        this.callback = callback;
        StartCoroutine(LoadImg(url));
    }
    IEnumerator LoadImg(string url)
    {
        // The callback is copied before the first yield, so a later loadImage call that replaces
        // the field does not redirect this download's result.
        Callback<string, byte[]> cb = callback;
        WWW www = new WWW(url);
        yield return www;
        if(www.error == null)
        {
            cb("OK", www.bytes);
        }
        else
        {
            Debug.Log("++++++++++++++++++" + www.error);
            cb("Error",null);
        }
    }
}
