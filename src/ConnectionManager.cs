using System.Text;
using LitJson;
using UnityEngine;

/// <summary>
/// Sends every message of the ElviLor program on its way: Http requests go to the game's server
/// and their replies are broadcast under the message's name; Native messages go to the native app,
/// whose own messages come back through Native_CallBack and are broadcast under their "fun";
/// Native_Http requests are the server requests the native app makes for Unity, answered to a
/// callback in the native bridge's form {ret_code, err_msg, data: server reply}.
/// </summary>
public class ConnectionManager : MonoBehaviour
{
    public static ConnectionManager instance;

    void Awake()
    {
        instance = this;
    }

    /// <summary>
    /// Http: GET HttpConnection.SERVER_URL + path; the reply is broadcast as
    /// Messenger&lt;JsonData&gt;(name), or {"error": text, ret_code: "-1", err_msg: text} when the
    /// request fails.
    /// </summary>
    public void SendMessage(ConnectionType type, string name, string path)
    {
        switch (type)
        {
            case ConnectionType.Http:
                Debug.Log("Http " + name + ": GET " + HttpConnection.instance.GetUrl(path));
                StartCoroutine(HttpConnection.instance.Request(path, null, delegate(string error, JsonData reply)
                {
                    if (error != null)
                    {
                        reply = new JsonData();
                        reply["error"] = error;
                        reply["ret_code"] = "-1";
                        reply["err_msg"] = error;
                    }
                    Messenger.Broadcast<JsonData>(name, reply);
                }));
                break;
            case ConnectionType.Native:
                NativeConnection.instance.Send(path);
                break;
            default:
                Debug.LogWarning("ConnectionManager: " + type + " cannot send " + name);
                break;
        }
    }

    /// <summary>
    /// Native: the message {fun, data} to the native app.
    /// </summary>
    public void SendMessage(ConnectionType type, string fun, JsonData jd)
    {
        SendMessage(type, fun, jd, null);
    }

    /// <summary>
    /// Native_Http: jd describes the request {fun, url, data: [{key, value}...]} (its "type" and
    /// "userinfo" are the native app's own options: which login to add, which this side has none
    /// of). The pairs are posted as a form to HttpConnection.SERVER_URL + "/" + url, and the
    /// callback gets {ret_code: "0", err_msg: "ok", data: reply}, or {ret_code: "-1", err_msg:
    /// error} when the request fails.
    /// </summary>
    public void SendMessage(ConnectionType type, string fun, JsonData jd, Callback<JsonData> callback)
    {
        switch (type)
        {
            case ConnectionType.Native:
                NativeConnection.instance.Send(jd.ToJson());
                break;
            case ConnectionType.Native_Http:
                string url = (string)jd["url"];
                WWWForm form = new WWWForm();
                StringBuilder fields = new StringBuilder();
                if (jd.Contains("data"))
                {
                    JsonData data = jd["data"];
                    for (int i = 0; i < data.Count; i++)
                    {
                        string key = (string)data[i]["key"];
                        string value = data[i]["value"].ToString();
                        form.AddField(key, value);
                        fields.Append(i == 0 ? "" : "&").Append(key).Append('=').Append(value);
                    }
                }
                Debug.Log("Native_Http " + fun + ": POST " + HttpConnection.instance.GetUrl(url) + " " + fields);
                StartCoroutine(HttpConnection.instance.Request(url, form, delegate(string error, JsonData reply)
                {
                    JsonData back = new JsonData();
                    if (error != null)
                    {
                        back["ret_code"] = "-1";
                        back["err_msg"] = error;
                    }
                    else
                    {
                        back["ret_code"] = "0";
                        back["err_msg"] = "ok";
                        back["data"] = reply;
                    }
                    if (callback != null)
                    {
                        callback(back);
                    }
                }));
                break;
            default:
                Debug.LogWarning("ConnectionManager: " + type + " cannot send " + fun);
                break;
        }
    }

    /// <summary>
    /// A message of the native app, {"fun": name, "data": {...}} (as UnitySendMessage delivers it):
    /// its data is broadcast as Messenger&lt;JsonData&gt;(name).
    /// </summary>
    public void Native_CallBack(string json)
    {
        if (string.IsNullOrEmpty(json))
        {
            return;
        }
        JsonData jd = JsonMapper.ToObject(json);
        Debug.Log("N2U " + json);
        Messenger.Broadcast<JsonData>((string)jd["fun"], jd.Contains("data") ? jd["data"] : null);
    }
}
