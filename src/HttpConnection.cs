using System;
using System.Collections;
using LitJson;
using UnityEngine;

/// <summary>
/// The channel to the game's server. ConnectionManager runs its requests (they are coroutines);
/// each reply is parsed as JSON.
/// </summary>
public class HttpConnection
{
    private static HttpConnection m_instance;
    public static HttpConnection instance
    {
        get
        {
            if (m_instance == null)
            {
                m_instance = new HttpConnection();
            }
            return m_instance;
        }
    }

    /// <summary>
    /// The server, e.g. "http://host:port". ElviLorManager sets it from the native app's setting
    /// "native_baseURL"; until then it is empty and requests fail.
    /// </summary>
    public string SERVER_URL { get; set; }

    private HttpConnection()
    {
        SERVER_URL = string.Empty;
    }

    /// <summary>
    /// The server's address of a path, with or without its leading "/".
    /// </summary>
    public string GetUrl(string path)
    {
        string server = (SERVER_URL ?? string.Empty).TrimEnd('/');
        return path.StartsWith("/") ? server + path : server + "/" + path;
    }

    /// <summary>
    /// GET (form null) or POST (the form) to the path. The callback gets (null, reply) or, when the
    /// request fails or the reply is no JSON, (error, null).
    /// </summary>
    public IEnumerator Request(string path, WWWForm form, Callback<string, JsonData> callback)
    {
        string url = GetUrl(path);
        WWW www = form == null ? new WWW(url) : new WWW(url, form);
        yield return www;

        string error = www.error;
        JsonData reply = null;
        if (error == null)
        {
            try
            {
                reply = JsonMapper.ToObject(www.text);
            }
            catch (Exception e)
            {
                error = "no JSON reply: " + e.Message;
            }
        }
        www.Dispose();
        if (error != null)
        {
            Debug.LogWarning("Http " + url + " -> " + error);
        }
        callback(error, reply);
    }
}
