using Elvilor.Camera;
using LitJson;
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

namespace Elvilor.Engine
{
public class ResLoader
{
    public static IEnumerator LoadAndSave(string localFile, string serverFile, ResLoaderAction callback, ResLoaderProgress progress = null)
    {
        // Requests version 1, so a cache whose version file records 1 or higher is used as is.
        return LoadAndSave(localFile, serverFile, 1, callback, progress);
    }
    public static IEnumerator LoadAndSave(string localFile, string serverFile, int version, ResLoaderAction callback, ResLoaderProgress progress = null)
    {
        // Stays false when the version file is missing, unreadable or has no int "version". In
        // those cases the cached file is still tried first.
        bool update = false;
        WWW www;
        if (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer)
        {
            www = new WWW("file://" + localFile + ".ver");
        }
        else
        {
            www = new WWW("file:///" + localFile + ".ver");
        }
        yield return www;
        if (www.error == null)
        {
            JsonData versionMap = JsonMapper.ToObject(www.text);
            if (versionMap.Contains("version") && versionMap["version"].IsInt)
            {
                int localVersion = (int)versionMap["version"];
                // A requested version of -1 forces a download. Otherwise a refresh is needed only
                // when the cached version is lower: cached 2 with requested 3 gives true, cached 3
                // with requested 2 gives false.
                update = (version == -1 || localVersion < version);
            }

        }
        if (!update)
        {
            if (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer)
            {
                www = new WWW("file://" + localFile);
            }
            else
            {
                www = new WWW("file:///" + localFile);
            }
            // Without a progress callback the WWW is simply awaited. With one, progress is polled
            // every fixed update and a final 1 is sent afterwards.
            if (progress == null)
            {
                yield return www;
            }
            else
            {
                while (!www.isDone)
                {
                    progress(www.progress);
                    yield return new WaitForFixedUpdate();
                }
            }
            if (progress != null)
            {
                progress(1);
            }
            if (www.error == null)
            {
                if (callback != null)
                {
                    callback(www);
                }
                // A successful local load ends the coroutine without touching the network.
                yield break;
            }
            else
            {
                Debug.Log("本地没有期望的资源：" + www.url + "\n错误信息为：\n" + www.error);
            }
        }

        // Reached when an update is needed or the local load failed.
        www = new WWW(serverFile);
        if (progress == null)
        {
            yield return www;
        }
        else
        {
            while (!www.isDone)
            {
                progress(www.progress);
                yield return new WaitForFixedUpdate();
            }
        }
        if (progress != null)
        {
            progress(1);
        }
        if (www.error == null)
        {
            SaveFile(localFile, www.bytes, version);
        }
        if (callback != null)
        {
            callback(www);
        }
    }

    /// <summary>
    /// Same flow as the overload above, with node passed through to the progress and completion
    /// callbacks.
    /// </summary>
    public static IEnumerator LoadAndSave(string localFile, string serverFile, int version, SScanningComponentGeneric node, GenericLoaderComplete callback, GenericLoaderProgress progress = null)
    {

        bool update = false;
        WWW www;
        if (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer)
        {
            www = new WWW("file://" + localFile + ".ver");
        }
        else
        {
            www = new WWW("file:///" + localFile + ".ver");
        }
        yield return www;
        if (www.error == null)
        {
            JsonData versionMap = JsonMapper.ToObject(www.text);
            if (versionMap.Contains("version") && versionMap["version"].IsInt)
            {
                int localVersion = (int)versionMap["version"];
                update = (version == -1 || localVersion < version);
            }

        }
        if (!update)
        {
            if (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer)
            {
                www = new WWW("file://" + localFile);
            }
            else
            {
                www = new WWW("file:///" + localFile);
            }
            if (progress == null)
            {
                yield return www;
            }
            else
            {
                while (!www.isDone)
                {
                    progress(www.progress, node);
                    yield return new WaitForFixedUpdate();
                }
            }
            if (progress != null)
            {
                progress(1, node);
            }
            if (www.error == null)
            {
                if (callback != null)
                {
                    callback(www, node);
                }
                yield break;
            }
            else
            {
                Debug.Log("本地没有期望的资源：" + www.url + "\n错误信息为：\n" + www.error);
            }
        }
        www = new WWW(serverFile);
        if (progress == null)
        {
            yield return www;
        }
        else
        {
            while (!www.isDone)
            {
                progress(www.progress, node);
                yield return new WaitForFixedUpdate();
            }
        }
        if (progress != null)
        {
            progress(1, node);
        }
        if (www.error == null)
        {
            SaveFile(localFile, www.bytes, version);
            if (callback != null)
                callback(www, node);
        }
        else
        {
            if (callback != null)
                callback(www, node);
        }
    }
    
    /// <summary>
    /// Writes the data first and the version file second, so a version file is written only after
    /// the data write succeeded. Version 3, for example, writes {"version":3} to localFile +
    /// ".ver".
    /// </summary>
    public static void SaveFile(string localFile, byte[] bytes, int version = 1)
    {
        DirectoryInfo directoryInfo = new DirectoryInfo(localFile);
        Debug.Log("SaveFile:" + localFile);
        Debug.Log("FullName:" + directoryInfo.Parent.FullName);

        if (!Directory.Exists(directoryInfo.Parent.FullName))
        {
            Directory.CreateDirectory(directoryInfo.Parent.FullName);
        }
        try
        {
            File.WriteAllBytes(localFile, bytes);

            string content = "{\"version\":" + version + "}";
            File.WriteAllText(localFile + ".ver", content);
        }
        catch (System.Exception e)
        {
            throw e;
        }
    }

    public static string UrltoFile(string url)
    {
        if (url.Substring(0, 2).Equals("./"))
        {
            string tempPageUrl = ScenePageManager.GetCurrentScenePage().url;
            tempPageUrl = tempPageUrl.Substring(0, tempPageUrl.LastIndexOf('/'));
            url = tempPageUrl + url.Substring(1, url.Length - 1);
        }
        url = url.Replace(":///", "/").Replace("://", "/").Replace(":/", "/").Replace(":", "/").Replace("\\", "/");
        return UpdateBack(url);
    }

    /// <summary>
    /// Walks the segments from the end, counting ".." and skipping one earlier segment for each
    /// pending "..". So a/b/../c gives a/c, and ".." with nothing left to its left is dropped: ../x
    /// gives x.
    /// </summary>
    public static string UpdateBack(string url)
    {
        string[] names = url.Split('/');

        List<string> outList = new List<string>();

        int downCount = 0;
        for (int i = names.Length - 1; i >= 0; i--)
        {
            if (names[i].Equals(".."))
            {
                downCount += 1;
            }
            else
            {
                if (downCount == 0)
                {
                    outList.Add(names[i]);
                }
                else
                {
                    downCount -= 1;
                }
            }
        }
        // outList holds the kept segments in reverse, so they are joined from the back with "/"
        // between them.
        url = string.Empty;
        for (int i = outList.Count - 1; i >= 0; i--)
        {
            url += outList[i];
            if (i != 0)
                url += "/";
        }
        return url;
    }

}
}
