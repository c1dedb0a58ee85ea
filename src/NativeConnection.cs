using LitJson;
using UnityEngine;

/// <summary>
/// The channel to the native app around Unity. Each message is one JSON text {"fun": name,
/// "data": ...}; where no native app is attached (the desktop) it is written to the log as
/// "U2N ...". The native app answers through ConnectionManager.Native_CallBack.
/// </summary>
public class NativeConnection
{
    private static NativeConnection m_instance;
    public static NativeConnection instance
    {
        get
        {
            if (m_instance == null)
            {
                m_instance = new NativeConnection();
            }
            return m_instance;
        }
    }

    public void Send(string json)
    {
        Debug.Log("U2N " + json);
    }

    /// <summary>
    /// A line for the native app's log.
    /// </summary>
    public void Send_log(string log)
    {
        JsonData data = new JsonData();
        data["log"] = log;
        JsonData jd = new JsonData();
        jd["fun"] = "Send_log";
        jd["data"] = data;
        Send(jd.ToJson());
    }
}
