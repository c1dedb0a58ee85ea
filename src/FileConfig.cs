using System.IO;
using UnityEngine;

/// <summary>
/// Where the app keeps its files, and the server the Sky requests go to.
/// </summary>
public class FileConfig
{
    /// <summary>
    /// The server's host (with port), without "http://": the HttpEvent requests put
    /// "http://" + SERVER_URL + path together. The native app sets it (Controller_URL).
    /// </summary>
    public static string SERVER_URL = string.Empty;

    /// <summary>
    /// The folders createGameFile makes: photos taken, and the large, middle, small and tiny images.
    /// </summary>
    private static readonly string[] GAME_FOLDERS = { "/paizhao", "/datu", "/zhongtu", "/xiaotu", "/weitu" };

    /// <summary>
    /// The app's folder (the persistent data path) followed by sub, e.g. GetPath("/paizhao").
    /// </summary>
    public static string GetPath(string sub = "")
    {
        return Application.persistentDataPath + sub;
    }

    /// <summary>
    /// Makes the app's folders that do not exist yet.
    /// </summary>
    public static void createGameFile()
    {
        for (int i = 0; i < GAME_FOLDERS.Length; i++)
        {
            if (!Directory.Exists(GetPath(GAME_FOLDERS[i])))
            {
                Directory.CreateDirectory(GetPath(GAME_FOLDERS[i]));
            }
        }
    }
}
