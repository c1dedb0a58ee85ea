/*
 * Gives static paths for the local caches under persistentDataPath, and the URL of the bundled
 * streaming assets for each platform.
 */
using UnityEngine;

public class FileCacheManager 
{
	/// <summary>
	/// BASE_URL, URL_CACHEL and URL_VIDEO all point to the same Cache folder. ScenePageManager
	/// writes the page configs it fetches under URL_CACHEL.
	/// </summary>
	public static string BASE_URL = Application.persistentDataPath + "/Cache/";
	public static string SCANNING_CACHE_URL = Application.persistentDataPath + "/ScanningCache/";
	public static string SCANNING_ALERT_CACHE_URL = Application.persistentDataPath + "/ScanningCache/AlertImg/";
	public static string IMAGE_CACHE_URL = Application.persistentDataPath + "/ImageCache/";
	public static string URL_CACHEL = Application.persistentDataPath + "/Cache/";
	public static string URL_VIDEO = Application.persistentDataPath + "/Cache/";


	/// <summary>
	/// 安卓资源文件地址
	/// </summary>
	public static string streamingAssetsFile
	{
		get
		{
			// Android reads from inside the package through a jar:file URL, iOS from the Raw
			// folder, and other platforms from StreamingAssets.
			if(Application.platform == RuntimePlatform.Android)
				return "jar:file:///" + Application.dataPath + "!/assets/";
			else if(Application.platform == RuntimePlatform.IPhonePlayer)
				return "file://" + Application.dataPath + "/Raw/";
			else
				return "file://" + Application.dataPath + "/StreamingAssets/";
		}
	}

	/// <summary>
	/// 资源读取路径
	/// </summary>
	public static string resourceAssetsFile
	{
		get
		{
			return Application.persistentDataPath;
		}
	}

}
