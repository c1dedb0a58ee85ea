/*
 * Loads pages described by JSON. RequestScenePage resolves a "./" URL, shows the wait indicator
 * and starts a coroutine. The coroutine fetches the config from the server and caches it, or falls
 * back to the cached copy when offline or when the server fails. The text must parse and hold
 * scene_data, scene_name and template. Template names a ScenePage subclass, which is created by
 * reflection after the old page's OnEnd and an unload of assets and scenes. The new page's OnLoad
 * works with the shared loader, and the loader's end callback runs OnStart. Parse and type
 * failures re-request lastUrl.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using LitJson;
using Elvilor.Engine;
using Elvilor.SkyBundle;

/// <summary>
/// Subclasses need a public parameterless constructor, because Activator creates them. The manager
/// calls Init, then OnLoad, then OnStart once the loader finishes, and OnEnd when the page is
/// replaced.
/// </summary>
public abstract class ScenePage
{
	JsonData m_json;
	public JsonData json {
		set {
			m_json = value;
		}
		get {
			return m_json;
		}
	}

	string m_name;
	public string name {
		set {
			m_name = value;
		}
		get {
			return m_name;
		}
	}

	protected string m_url;

	public string url {
		get { return m_url; }
		set { m_url = value; }
	}

	protected ScenePage ()
	{
	}

	public virtual void Init ()
	{
		
	}

	/// <summary>
	/// 需要做的业务有该实现
	/// </summary>
	/// <param name="js">来自服务器下发的配置数据</param>
	public virtual void OnLoad (JsonData js, AbstractSceneLoader loader)
	{

	}

	public virtual void OnStart ()
	{
		
	}

	/// <summary>
	/// 释放的时候调用
	/// </summary>
	public virtual void OnEnd ()
	{

	}

	public virtual void Pause ()
	{
	}

	public virtual void Resume ()
	{

	}

}

public class ScenePageManager
{
	/// <summary>
	/// Set only when a page object is created, so it names the last page that loaded. It is the
	/// target of every re-request after a parse or type failure.
	/// </summary>
	private static string m_lastUrl = null;

	public static string lastUrl {
		get {
			return m_lastUrl;
		}
	}

	/// <summary>
	/// When false, the cached copy is never used as a fallback, but server replies are still
	/// written to the cache.
	/// </summary>
	private static bool m_isCache = true;

	public static bool IsCache {
		set {
			m_isCache = value;
		}
		get {
			return m_isCache;
		}
	}
	/// <summary>
	/// IO目录下的
	/// </summary>
	/// <value>The home page.</value>
	private static string m_homePage = null;

	public static string HomePage {
		set {
			m_homePage = value;
		}
		get {
			return m_homePage;
		}
	}
	/// <summary>
	/// 当前商务单元
	/// </summary>
	protected static ScenePage m_currentScenePage = null;
	/// <summary>
	/// One loader is shared by all pages, so only one page can load at a time.
	/// </summary>
	private static AbstractSceneLoader m_loader = new SceneLoader2 ();


	public static AbstractSceneLoader loader {
		get {
			return m_loader;
		}
	}

	public static ScenePage GetCurrentScenePage ()
	{
		return m_currentScenePage;
	}

	public static IEnumerator LoadScenePage (string type, JsonData jd, string url, string name)
	{
		// Type.GetType returns null for a name it cannot find, and the overload below reports that
		// null and re-requests lastUrl.
		yield return LoadScenePage (System.Type.GetType (type), jd, url, name);
	}

	public static void RequestScenePage (string url)
	{
		string last_url = m_currentScenePage == null ? string.Empty : m_currentScenePage.url;


		Debug.Log ("Request URL:" + url + "\n current url:" + last_url);
		// Resolves the URL against the folder of the current page. For example, ".../a/p.json"
		// with "./b.json" gives ".../a/b.json". The URL must be at least two characters long.
		if (url.Substring(0,2).Equals("./"))
		{
			

			string location = GetCurrentScenePage ().url;
			location = location.Substring(0,location.LastIndexOf('/'));
			url = location + url.Substring(1,url.Length - 1);
		}

		url = ResLoader.UpdateBack(url);
		UIManager.waitting.Show();
		ElvilorDebug.Debug("开启了 弹出等待页面  ScenePageManager RequestScenePage");
		ElviLorThread.Start (RequestScenePage_p(url));
	}

	private static IEnumerator RequestScenePage_p (string url)
	{
		WWW www_server = new WWW (url);
		// Both requests start at once. The cached copy's file name comes from the URL through
		// ResLoader.UrltoFile.
		WWW www_local = new WWW ("file://" + FileCacheManager.URL_CACHEL + ResLoader.UrltoFile(url));

		// When offline, the server request is not waited on, so it is normally not done yet and
		// the code falls through to the cache.
		if (Application.internetReachability == NetworkReachability.NotReachable) 
		{
			yield return www_local;
		} else 
		{
			yield return www_server;
		}


		if (www_server.isDone && www_server.error == null) 
		{
            // A good server reply replaces the cached copy before it is parsed.
            ResLoader.SaveFile(FileCacheManager.URL_CACHEL + ResLoader.UrltoFile(url), www_server.bytes, 1);
            yield return ParseThePageBasics (url, www_server.text);
            ElvilorDebug.Debug("服务器读取资源配置文件。");
            UIManager.waitting.Hide();
			yield break;
		}

		yield return www_local;

		if(m_isCache && www_local.isDone && www_local.error == null)
		{
            yield return ParseThePageBasics (url, www_local.text);
            ElvilorDebug.Debug("本地读取资源配置文件。");
            UIManager.waitting.Hide();
			yield break;
		}

        // If both sources fail, the current page is released, the error page is shown, and the
        // exception ends this coroutine.
        yield return freedAll ();
		ErrorPage.Show ();
        ElvilorDebug.Debug("关闭了 弹出等待页面3");
        UIManager.waitting.Hide ();
		throw new Exception (www_server.url + "\n" + www_server.error);
	}

	private static IEnumerator ParseThePageBasics (string url, string text)
	{
		JsonData jd = null;
		try {
			jd = JsonMapper.ToObject (text);
		} catch (Exception exp) {
			// On failure the loader returns to lastUrl, the page that is showing.
			UIManager.alert.Show ("路径中资源 ‘" + url + "’ 不是标准的json格式。","返回",()=>{
                ElvilorDebug.Debug("关闭了 弹出等待页面4");
                UIManager.waitting.Hide ();
				RequestScenePage (lastUrl);
			});
			yield break;
		}


		if(!jd.Contains("scene_data")
			||!jd.Contains("scene_name")
			||!jd.Contains("template"))
		{
			UIManager.alert.Show ("返回的Json格式错误。需要scene_data scene_name template字段","返回",()=>{
                ElvilorDebug.Debug("关闭了 弹出等待页面5");
                UIManager.waitting.Hide ();
				RequestScenePage (lastUrl);
			});
			yield break;
		}


		// Without base_bundle_url, bundles come from an AssetBundles folder one level above the
		// data path.
		if(jd.Contains("base_bundle_url") && jd["base_bundle_url"] != null)
		{
			SkyBundleManager.instace.BaseURL = jd["base_bundle_url"].ToString();

            Debug.Log("BaseURL:" + SkyBundleManager.instace.BaseURL);
        }
		else
		{
			SkyBundleManager.instace.BaseURL = "file://"+Application.dataPath + "/../AssetBundles";
		}
		yield return LoadScenePage (jd["template"].ToString (), jd["scene_data"], url, jd["scene_name"].ToString ());
	}

	private static void ResolveTemplateAndJumps_XX (string url,JsonData jd)
	{
		Debug.Log ("ResolveTemplateAndJumps url:" + url);
		Debug.Log ("ResolveTemplateAndJumps jd:" + jd.ToJson());

		RequestScenePage (url);
	}

	private static IEnumerator LoadScenePage (Type _type, JsonData jd, string url, string name)
	{

		if (m_loader == null) 
		{
			Debug.LogError ("BusinessManager 类中 必须初始化 BusinessLoader 对象");

			RequestScenePage (lastUrl);
		}

		// A request made while the loader is running re-requests lastUrl and stops here.
		if (m_loader.IsRun ()) 
		{
			Debug.LogError ("下载过程中，不可以跳转商务单元");
			RequestScenePage (lastUrl);
			yield break;
		}

		// The template must name a subclass of ScenePage; the base class itself does not count.
		if (_type == null || !_type.IsSubclassOf (typeof(ScenePage))) 
		{
			Debug.LogError ("传入的组件名称错误 " + (_type == null ? string.Empty : _type.Name));
			RequestScenePage (lastUrl);
			yield break;
		}

		// The old page is released before the new one is created, so two pages never hold the
		// loader at once.
		yield return freedAll ();

		m_currentScenePage = Activator.CreateInstance (_type) as ScenePage;

		// url and lastUrl are set before Init, so the page can read its own URL from Init onward.
		m_currentScenePage.url = url;
		m_lastUrl = url;
		m_currentScenePage.name = name;
		m_currentScenePage.json = jd;
		m_currentScenePage.Init ();

		m_currentScenePage.OnLoad (jd, loader);
		// Exceptions from OnStart are logged, so a faulty page does not break the loader's end
		// callback.
		m_loader.SetOnEnd (() => {
			try {
				m_currentScenePage.OnStart ();
			} catch (Exception exp) {
				Debug.LogError (exp.ToString ());
			}

		});
		m_loader.Start ();
	}

	private static IEnumerator freedAll ()
	{
		// An exception in OnEnd is only logged, so unloading still goes on. One frame is then
		// waited before unused assets are freed.
		if (m_currentScenePage != null) {
			try {
				m_currentScenePage.OnEnd ();
			} catch (Exception exp) {
				Debug.LogError (exp.ToString ());
			}
			yield return new WaitForEndOfFrame();
		}

		yield return Resources.UnloadUnusedAssets ();

		// Every loaded scene is unloaded, so the next page starts from the base scene.
		yield return SkySceneManager.UnloadAllScene ();
	}
}
