using LitJson;
using UnityEngine;

/// <summary>
/// The bridge from Unity to the native app around it. Each U2N_U_ call sends the native app one
/// JSON message {"fun": name, "data": ...}; the native app answers with
/// UnitySendMessage("SU2NConnection", "U2N_N_...", text), which is broadcast under that name.
/// Where no native app is attached (the desktop), the message is written to the log.
/// </summary>
public class SU2NConnection : MonoBehaviour
{
    public static SU2NConnection instace;

    public static void Create()
    {
        if (instace == null)
        {
            GameObject go = new GameObject("SU2NConnection");
            DontDestroyOnLoad(go);
            instace = go.AddComponent<SU2NConnection>();
        }
    }

    private void Send(string fun, JsonData data)
    {
        JsonData msg = new JsonData();
        msg["fun"] = fun;
        msg["data"] = data;
        Debug.Log("U2N " + msg.ToJson());
    }

    private JsonData Data(params string[] keyValues)
    {
        JsonData data = new JsonData();
        data.SetJsonType(JsonType.Object);
        for (int i = 0; i + 1 < keyValues.Length; i += 2)
            data[keyValues[i]] = keyValues[i + 1];
        return data;
    }

    public void U2N_U_RequestCameraPermission()
    {
        Send("U2N_U_RequestCameraPermission", null);
    }

    public void U2N_U_OpenInforList(JsonData data, Callback<string> cb)
    {
        Send("U2N_U_OpenInforList", data);
    }

    public void U2N_U_OpenMainMenu(Callback<string> cb)
    {
        Send("U2N_U_OpenMainMenu", null);
    }

    public void U2N_U_OpenMap(JsonData data, Callback<string> cb)
    {
        Send("U2N_U_OpenMap", data);
    }

    public void U2N_U_Cheese(string file)
    {
        Send("U2N_U_Cheese", Data("file", file));
    }

    public void U2N_U_OpenIntroduction(string url, string id, Callback<string> cb)
    {
        Send("U2N_U_OpenIntroduction", Data("url", url, "id", id));
    }

    public void U2N_U_OpenWeb(string title, string url, Callback<string> cb)
    {
        Send("U2N_U_OpenWeb", Data("title", title, "url", url));
    }

    void U2N_N_RequestCameraPermission(string status)
    {
        Messenger.Broadcast<string>("U2N_N_RequestCameraPermission", status);
    }
}
