using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class ResourceManager : MonoBehaviour

{

    public static ResourceManager instance;
	public static string PlatformName = "android";
	/// <summary>
	/// This is the default path before Start runs; Start replaces it and appends the platform
	/// folder, so streaming asset paths are only complete after Start.
	/// </summary>
	public static string filePath = "file://" + Application.dataPath + "/StreamingAssets/";
	public static string fileType=".assetbundle";

    private Dictionary<string, AssetBundle> assetbundleCache=new Dictionary<string, AssetBundle>();

    void Start()
    {
        instance = this;

		// On Android the streaming assets sit inside the APK and are read through a jar: URL; on
		// iOS they are under Raw.
		if (Application.platform == RuntimePlatform.Android) {
			filePath = "jar:file://" + Application.dataPath + "!/assets/";
			PlatformName = "android";
		} else if (Application.platform == RuntimePlatform.IPhonePlayer) {
			filePath = "file://" + Application.dataPath + "/Raw/";
			PlatformName = "ios";
		} else if (Application.platform == RuntimePlatform.OSXEditor) {
			filePath = "file://" + Application.dataPath + "/StreamingAssets/";
			PlatformName = "ios";
		} else if (Application.platform == RuntimePlatform.WindowsEditor) {
			filePath = "file://" + Application.dataPath + "/StreamingAssets/";
			PlatformName = "android";
		}
		filePath = filePath + PlatformName + "/";
    }

    void Update()
    {

    }

    public delegate void LoadBundleCallBack(AssetBundle assetbudle);

    /// <summary>
    /// 语音学线查找assetBundle，如果没有，在服务器下载，存储在本地
    /// </summary>
    public void LoadBundleFromSever(string assetsBundleName, string address, LoadBundleCallBack cb,string version="1")
    {
        // The key joins name and version, so hero at version 2 becomes hero_2; versions of one
        // bundle are cached separately, and the local file has the same name.
        string cacheName = assetsBundleName + "_" + version;
        Debug.Log("start load AssetBundle: " + assetsBundleName);
        if (assetbundleCache.ContainsKey(cacheName))
        {
            // A hit in memory calls back synchronously, before this method returns; the other
            // branches call back on a later frame.
            cb(assetbundleCache[cacheName]);
        }
        else
        {
            bool isCache = LocalCache.instance.ExistFile(assetsBundleName, version);
            if (isCache)
            {
                string path = "file:///" + LocalCache.instance.LOCAL_RES_PATH + "/" + cacheName;
                StartCoroutine(DownloadBundle(path, delegate (AssetBundle ab)
                {
                    if (cb != null)
                    {
                        cb(ab);
                        // The callback runs before the bundle is cached, and the null check keeps
                        // a bundle that failed to load out of the dictionary.
                        if (ab != null && !assetbundleCache.ContainsKey(cacheName))
                        {
                            assetbundleCache.Add(cacheName, ab);
                        }
                    }
                    else
                    {
                        Debug.LogError("AssetBundle 回调方法为空~");
                    }
                }));
            }
            else
            {
                StartCoroutine(Download(address, delegate (WWW www)
                {
                    if (cb != null)
                    {
                        cb(www.assetBundle);
                        // Saving has to happen inside this callback, because Download disposes the
                        // WWW as soon as the callback returns. A failed download is neither saved
                        // nor cached.
                        if (www.error == null && !LocalCache.instance.ExistFile(assetsBundleName, version))
                        {
                            LocalCache.instance.SaveFile(assetsBundleName, www, version);
                        }
                        if (www.error == null && !assetbundleCache.ContainsKey(cacheName))
                        {
                            assetbundleCache.Add(cacheName, www.assetBundle);
                        }
                    }
                    else
                    {
                        Debug.LogError("AssetBundle 回调方法为空~");
                    }
                }));
            }
        }
    }

    /// <summary>
    /// 语音学线查找assetBundle，如果没有，从StreamingAssets加载，缓存在内存
    /// </summary>
    public void LoadBundleFromStreamingAssets(string assetsBundleName, LoadBundleCallBack1 cb)
    {
        Debug.Log("start load AssetBundle: " + assetsBundleName);
        if (assetbundleCache.ContainsKey(assetsBundleName))
        {
            cb(assetbundleCache[assetsBundleName]);
        }
        else
        {

			string path = filePath +assetsBundleName+ fileType;
			StartCoroutine(Download(path, delegate (WWW www)
			{
				if (cb != null)
				{
					cb(www.assetBundle);
					// Like the server path this Add is guarded, so two overlapping loads of
					// one name do not add the key twice.
					if (!assetbundleCache.ContainsKey(assetsBundleName))
					{
						assetbundleCache.Add(assetsBundleName, www.assetBundle);
					}
				}
				else
				{
					Debug.LogError("AssetBundle 回调方法为空~");
				}
			}));


		}
    }
    /// <summary>
    /// 直接下载assetBundle并存储到本地（用于新版本Assetbundle的下载，提供给UI使用）
    /// </summary>
    public void DownloadBundleFromSeverToLocal(string assetsBundleName, string address, string version = "1")
    {
        // Fetches only when no local file exists for this name and version; the bundle is written
        // to disk but not loaded into memory.
        bool isCache = LocalCache.instance.ExistFile(assetsBundleName, version);
        if (!isCache)
        {
            StartCoroutine(Download(address, delegate (WWW www)
            {
                if (www.error == null)
                    LocalCache.instance.SaveFile(assetsBundleName, www, version);
            }));
        }
    }


    #region 下载audio

    delegate void WWWDownload(WWW www);
    IEnumerator Download(string path, WWWDownload download)

    {
        WWW www = new WWW(path);
        yield return www;                  //等待， Unity3D 共享这个协程的时间片。直到 www 对象有了文件回复或者错误发生。
        if (www.error == null)
        {
            if (download != null)
            {
                download(www);
            }
            else
            {
                Debug.LogError("www 回调方法为空~");
            }
        }
        else
        {
            download(www);
            Debug.LogError("url = " + path + " --> Error : " + www.error);
        }
        // The WWW is disposed right after the callback, so a callback cannot keep it for later
        // use.
        www.Dispose();
    }
    #endregion

    #region 下载Assetbundle

    public delegate void LoadBundleCallBack1(AssetBundle assetbudle);

    delegate void WWWDownloadBundle(AssetBundle ab);
    IEnumerator DownloadBundle(string path, WWWDownloadBundle ab)

    {
        WWW www = new WWW(path);
        yield return www;                  //等待， Unity3D 共享这个协程的时间片。直到 www 对象有了文件回复或者错误发生。
        if (www.error == null)
        {
            if (ab != null)
            {
                ab(www.assetBundle);
            }
            else
            {
                Debug.LogError("www 回调方法为空~");
            }
        }
        else
        {
            // A failed load still calls back with the WWW's assetBundle before the error is
            // logged.
            ab(www.assetBundle);
            Debug.LogError("url = " + path + " --> Error : " + www.error);
        }
        www.Dispose();
    }
    #endregion
}
