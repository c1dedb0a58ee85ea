using System.IO;
using UnityEngine;

/// <summary>
/// The local copies of the bundles downloaded from the server: one file per name and version,
/// "name_version", in LOCAL_RES_PATH.
/// </summary>
public class LocalCache
{
    private static LocalCache m_instance;
    public static LocalCache instance
    {
        get
        {
            if (m_instance == null)
            {
                m_instance = new LocalCache();
            }
            return m_instance;
        }
    }

    public string LOCAL_RES_PATH
    {
        get { return Application.persistentDataPath + "/LocalRes"; }
    }

    public bool ExistFile(string name, string version)
    {
        return File.Exists(LOCAL_RES_PATH + "/" + name + "_" + version);
    }

    /// <summary>
    /// Keeps the downloaded bytes; a failed download is not kept, so it is fetched again next time.
    /// </summary>
    public void SaveFile(string name, WWW www, string version)
    {
        if (www.error != null || www.bytes == null || www.bytes.Length == 0)
        {
            Debug.LogWarning("LocalCache: " + name + "_" + version + " not saved: " + (www.error ?? "empty download"));
            return;
        }
        if (!Directory.Exists(LOCAL_RES_PATH))
        {
            Directory.CreateDirectory(LOCAL_RES_PATH);
        }
        File.WriteAllBytes(LOCAL_RES_PATH + "/" + name + "_" + version, www.bytes);
        Debug.Log("LocalCache: saved " + name + "_" + version + " (" + www.bytes.Length + " bytes)");
    }
}
