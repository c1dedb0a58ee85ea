/*
 * Acts as the single access point that runs HttpEvent requests as coroutines. Awake sets Instance
 * and adds an MS_Upload_Debug and an HTTPLoadImage component to the same GameObject. sendHttp
 * sends a GET to the event's Url or a POST with its Form. When the reply arrives, it calls Execute
 * with the response text, or on a transport error calls Error and notifies the native layer.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using System;

public class HTTPManager : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {

    }

    private MS_Upload_Debug ms_upload_debug;
    private HTTPLoadImage msloadImage;
    public MS_Upload_Debug Ms_upload_debug
    {
        get { return ms_upload_debug; }
    }

    public HTTPLoadImage MsloadImage
    {
        get { return msloadImage; }
    }
    private static HTTPManager instance;
    public static HTTPManager Instance
    {
        get { return instance; }
    }
    private void Awake()
    {
        // HttpEvent.endSend uses Instance, so an HTTPManager must have woken before any request is
        // sent; the last one to wake takes over.
        instance = this;
        //初始化上传文件
        ms_upload_debug = this.gameObject.AddComponent<MS_Upload_Debug>();
        //初始化加载器
        msloadImage = this.gameObject.AddComponent<HTTPLoadImage>();
    }

    public void sendHttp(HttpEvent hEvent)
    {
        StartCoroutine(IRequsrPNG(hEvent));
    }
    public IEnumerator IRequsrPNG(HttpEvent hEvent)
    {
        WWW www;
        Debug.Log("url  :"+ hEvent.Url);
        // For GET, Url already holds the query that the add methods built, e.g. base?ring=2&; for
        // POST, Url is the bare address and the fields travel in Form.
        if (hEvent.Type == HttpEvent.TYPE.GET)
        {
            www = new WWW(hEvent.Url);
        }
        else
        {
            www = new WWW(hEvent.Url, hEvent.Form);
        }
        yield return www;

        if (www.error != null)
        {
            // Every transport failure is reported as the code "001", and the native side also
            // receives a Scene_ScreenError call.
            hEvent.Error("001");
            EvteTia.SkyNativeManager.Instance.Native_Call("Scene_ScreenError", new string[] { "value", "0", "Unity3D", "15001", "vuforia", "0" });
        }
        else
        {
            hEvent.Execute(www.text);
        }

    }

}
