/*
 * Runs one XLua environment held in static fields. It loads Lua modules from a list of search
 * folders and publishes engine, camera, scene, preference, JSON and HTTP helpers to Lua as named
 * globals. It also binds functions that a Lua script defines back into C# delegates. Init must run
 * first to create the environment and register the globals. GlobalEventSrcCode must then be set
 * before InitLuaGlobalEvents runs that script and copies its named functions into the static
 * delegates, which other code reads through the instance properties. Destory detaches and clears
 * all of this, and the HTTP helpers run as coroutines through ElviLorThread and report failure to
 * their callback as null.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using Elvilor.Camera;
using Elvilor.Engine;
using Elvilor.NetMsg;
using UnityEngine;
using UnityEngine.Events;
using XLua;
using LitJson;
using Elvilor.UI;

/// <summary>
/// All state is static, so every LUAManager object, including one replaced through the instance
/// setter, reads and writes the same delegates, and each getter below just returns a static field.
/// </summary>
public class LUAManager {
    private static LUAManager m_instance = null;
    /// <summary>
    /// The delegates from here on are filled by InitLuaGlobalEvents from same-named Lua globals,
    /// and each stays null when the script does not define that function.
    /// </summary>
    private static Action s_Event_OnScriptLoaded = null;
    /// <summary>
    /// Unlike the other delegates, this one holds only C# listeners added through
    /// AddListener_OnPostGlobalEventDo; LuaGlobalRun invokes it and Destory clears it.
    /// </summary>
    private static Action s_Event_PostGlobalEventDo = null;
    private static OnGlobalRecognizedCallback s_Event_OnGlobalRecognizing = null;
    private static Action s_Event_OnUnrecognize = null;
    private static UnityEngine.Events.UnityAction s_Event_OnStartLoading = null;
    private static UnityEngine.Events.UnityAction s_Event_OnEndLoading = null;
    private static ResLoaderProgress s_Event_OnLoadProgress = null;
    private static Action s_Event_OnAngularHit = null;
    private static Action s_Event_OnLinearHit = null;
    /// <summary>
    /// Both HTTP coroutines call this hook with each response text before the per-request callback,
    /// and the timed variant also calls it with null on a request error.
    /// </summary>
    private static HttpRespondCallback s_Event_OnRecieveRespondMsg = null;

    /// <summary>
    /// Created lazily on first read. Destory sets it back to null, so the next read builds a new
    /// object over whatever static state remains.
    /// </summary>
    public static LUAManager instance {
        get {
            if (m_instance == null) {
                m_instance = new LUAManager();
            }
            return m_instance;
        }
        set { m_instance = value; }
    }

    /// <summary>
    /// Lua source run by InitLuaGlobalEvents; while it is null or empty, that method does nothing.
    /// </summary>
    private static string s_strLuaGlobalEvents = null;
    /// <summary>
    /// Null before Init and again after Destory; the luaenv property returns it without a check.
    /// </summary>
    private static LuaEnv m_luaenv = null;

    public static LuaEnv luaenv {
        get { return m_luaenv; }
    }

    public Action OnScriptLoaded {
        get { return s_Event_OnScriptLoaded; }
    }

    public OnGlobalRecognizedCallback OnGlobalRecognizing {
        get { return s_Event_OnGlobalRecognizing; }
    }

    public Action OnUnrecognize {
        get { return s_Event_OnUnrecognize; }
    }

    public UnityEngine.Events.UnityAction OnStartLoading {
        get { return s_Event_OnStartLoading;  }
    }

    public UnityEngine.Events.UnityAction OnEndLoading {
        get { return s_Event_OnEndLoading; }
    }

    public ResLoaderProgress OnLoadProgress {
        get { return s_Event_OnLoadProgress; }
    }

    public Action OnAngularHit {
        get { return s_Event_OnAngularHit; }
    }

    public Action OnLinearHit {
        get { return s_Event_OnLinearHit; }
    }

    public string GlobalEventSrcCode {
        get { return s_strLuaGlobalEvents; }
        set { s_strLuaGlobalEvents = value; }
    }

    public HttpRespondCallback OnRecieveRespondMsg {
        get { return s_Event_OnRecieveRespondMsg; }
    }

    /// <summary>
    /// Multicast add: a callback added twice runs twice per LuaGlobalRun, and each remove detaches
    /// one occurrence.
    /// </summary>
    public void AddListener_OnPostGlobalEventDo(Action callback) {
        s_Event_PostGlobalEventDo += callback;
    }

    public void RemoveListener_OnPostGlobalEventDo(Action callback) {
        if (s_Event_PostGlobalEventDo != null) {
            s_Event_PostGlobalEventDo -= callback;
        }
    }

    /// <summary>
    /// The CSharpCallLua attribute lets XLua convert a Lua function into this delegate type; the
    /// Lua "recognize" function receives the scan and returns a bool.
    /// </summary>
    [CSharpCallLua]
    public delegate bool OnGlobalRecognizedCallback(SScanning scanning);

    /// <summary>
    /// Search roots are tried in insertion order and the first existing file wins; strTemp is one
    /// shared builder reused by every lookup.
    /// </summary>
    private static List<string> paths = new List<string>();
    private static StringBuilder strTemp = new StringBuilder();

    public static void addLuaPath(string path)
    {
        paths.Add(path);
    }

    /// <summary>
    /// Custom loader registered with AddLoader; returning null tells the environment this loader
    /// has no file for the module name.
    /// </summary>
    static byte[] luaLoader(ref string fileName)
    {
        return LoadFile(fileName);
    }

    private static byte[] LoadFile(string name)
    {
        for (int i = 0; i < paths.Count; i++)
        {
            strTemp.Remove(0,strTemp.Length);
            // Dots in the module name become folders, e.g. root "/a/lua/" and name "ui.main" give
            // "/a/lua//ui/main.lua", with a doubled slash because the roots added in Init already
            // end in '/'.
            strTemp.Append(paths[i]).Append("/").Append(name.Replace('.', '/')).Append(".lua");
            string path = strTemp.ToString();
            if (File.Exists(path))
            {
                Stream sr = File.Open(path, System.IO.FileMode.Open, System.IO.FileAccess.Read);
                StreamReader reader = new StreamReader(sr);
                // The whole file is read as text and then re-encoded as UTF-8 bytes for the Lua
                // environment.
                string data = reader.ReadToEnd();
                sr.Close();
                byte[] bytes = System.Text.Encoding.UTF8.GetBytes(data);
                return bytes;
            }
        }
        // Reached only when no root holds the file, including when the path list is empty.
        return null;
    }

    public static void Init() {
        m_luaenv = new LuaEnv();
        luaenv.AddLoader(luaLoader);
            
        // Paths are cleared here so repeated Init calls do not pile up roots; the loader reads the
        // list only when a module is required, so clearing after AddLoader is harmless.
        paths.Clear();
        addLuaPath(Application.streamingAssetsPath + "/lua/");
        String url = FileCacheManager.BASE_URL + ResLoader.UrltoFile(ScenePageManager.HomePage);
        // Drops the last nine characters of the home page cache URL and appends "url/lib/";
        // Substring throws ArgumentOutOfRangeException if the URL is shorter than nine characters.
        String urlLibPath = url.Substring(0, url.Length - 9) + "url/lib/";
        addLuaPath(urlLibPath);
        
        // The string keys are the names Lua scripts call, so renaming one breaks those scripts;
        // for example Lua calls "JupScene" to reach JumpScene.
        luaenv.Global.Set<string, GameObject>("mainCamera", SCameraManager.currentCamera.gameObject);
        luaenv.Global.Set<string, Callback_R<GameObject, string>>("GetObj", IDManager.GetObj);
        luaenv.Global.Set<string, Action<string>>("JupScene", JumpScene);
        luaenv.Global.Set<string, Callback_R<string>>("GetMainSpaceURL", GetMainSpaceURL);
        luaenv.Global.Set<string, Callback_R<string>>("GetCurrentSpaceURL", GetCurrentSpaceURL);
        luaenv.Global.Set<string, Action<string>>("BroadcastMsg", Messenger.Broadcast);
        luaenv.Global.Set<string, Action<string>>("OpenWebpage", OpenWebpage);
        luaenv.Global.Set<string, Callback_R<UIManager>>("GetUIManager", UIManager.GetUIManager);
        luaenv.Global.Set<string, Callback_R<GameObject>>("GetGeneralCanvas", GeneralScene.GetGeneralCanvasGameObj);
        luaenv.Global.Set<string, Callback_R<SCamera>>("GetCurrentSCamera", SCameraManager.GetCurrentSCamera);
        luaenv.Global.Set<string, Callback_R<Type,string>>("GetTypeByName", GetTypeByName);
        luaenv.Global.Set<string, Callback_R<SScanningManagerBase>>("GetSScanningManager", SScanningManagerBase.GetSScanningManager);
        luaenv.Global.Set<string, Action<string>>("SendBarcodeCheckRequest", SCameraManager.SendBarcodeCheckRequest);
        // PlayerPrefs methods are bound directly; each Get variant takes a key and a default that
        // is returned when the key is absent.
        luaenv.Global.Set<string, Action<string,int>>("SetPlayerPref_Int", PlayerPrefs.SetInt);
        luaenv.Global.Set<string, Action<string,float>>("SetPlayerPref_Float", PlayerPrefs.SetFloat);
        luaenv.Global.Set<string, Action<string,string>>("SetPlayerPref_String", PlayerPrefs.SetString);
        luaenv.Global.Set<string, Callback_R<int,string,int>>("GetPlayerPref_Int", PlayerPrefs.GetInt);
        luaenv.Global.Set<string, Callback_R<float,string,float>>("GetPlayerPref_Float", PlayerPrefs.GetFloat);
        luaenv.Global.Set<string, Callback_R<string,string,string>>("GetPlayerPref_String", PlayerPrefs.GetString);
        luaenv.Global.Set<string, Action<string>>("DeletePlayerPref", PlayerPrefs.DeleteKey);
        luaenv.Global.Set<string, Callback_R<bool,string>>("PlayerPrefHasKey", PlayerPrefs.HasKey);
        luaenv.Global.Set<string, Callback_R<int, string>>("ParseMessage_QRCodeVerifyRespond", SkyNetMsg.ParseRetCodeFromQRCodeVerifyRespond);
        luaenv.Global.Set<string, Callback_R<PARSE_RESULT_QRCODE,string>>("ParseMessage_VerifyQRCode", SkyNetMsg.ParseMessage_VerifyQRCode);
        luaenv.Global.Set<string, Callback_R<PARSE_RESULT_SMASHEGG_LOTTERY,string>>("ParseMessage_SmashEggLottery", SkyNetMsg.ParseRetCodeFromSmashEggLottery);
        luaenv.Global.Set<string, Callback_R<PARSE_RESULT_SMASHEGG_QUERY, string>>("ParseMessage_SmashEggQuery", SkyNetMsg.ParseRetCodeFromSmashEggQuery);
        // These return at once, and the Lua callback later receives the response text, or nil on
        // failure or timeout.
        luaenv.Global.Set<string, Action<string,Action<string>>>("SendHttpRequestMsg", SendHttpRequestMsg);
        luaenv.Global.Set<string, Action<string,Action<string>,float>>("SendHttpRequestMsgTimeout", SendHttpRequestMsgTimeout);
        luaenv.Global.Set<string, Action<string, OnWWWCompleted,float>>("RequestWWW", RequestWWW);
        luaenv.Global.Set<string, Callback<bool>>("SetPostProcessBlurEnabled",SetPostProcessBlurEnabled);
        luaenv.Global.Set<string, Callback_R<string>>("GetDeviceUID",GetDeviceUID);
        luaenv.Global.Set<string, Callback<string, string>>("ShowHTML5WebPage",ShowHTML5WebPage);
        // Lets scripts add roots after Init; they are searched after the two default roots.
        luaenv.Global.Set<string, Callback<string>>("AddLuaPath",addLuaPath);
        luaenv.Global.Set<string, Callback_R<DebugOutputView>>("GetDebugOutputView",GetDebugOutputView);
        luaenv.Global.Set<string, Callback_R<JsonData, string>>("ParseJson",ParseJson);
        luaenv.Global.Set<string, Callback_R<GameObject,Vector3,Vector3>>("RayTracing",RayTracing);
        luaenv.Global.Set<string, Callback_R<GameObject>>("ClickRayTracing",ClickRayTracing);
        luaenv.Global.Set<string, Callback_R<Sprite,Texture2D>>("CreateSimpleSprite",CreateSimpleSprite);
        luaenv.Global.Set<string, Callback_R<Material,string>>("LoadMaterial",LoadMaterial);
        luaenv.Global.Set<string, Callback_R<Quaternion,float,float,float>>("QuaternionFromEuler",QuaternionFromEuler);
        luaenv.Global.Set<string, Callback<bool>>("SetGyroActivity",SetGyroActivity);
        luaenv.Global.Set<string, Callback_R<string>>("Key_Model",Key_Model);
        luaenv.Global.Set<string, Callback< float>>("Vibrate", Vibrate);
    }

    /// <summary>
    /// Vibrates repeatedly for about time seconds; a time of zero or less produces no vibration.
    /// </summary>
    public static void Vibrate(float time)
    {
        ElviLorThread.Start(VibrateIEnumerator(time));
    }

    static System.Collections.IEnumerator VibrateIEnumerator(float time)
    {
        float oldtime = Time.time;
        // Elapsed time uses Time.time, i.e. scaled game time, and the loop re-triggers the
        // vibration once per fixed update.
        while (Time.time-oldtime < time)
        {
            Handheld.Vibrate();
            yield return new WaitForFixedUpdate();
        }
    }

    public static string Key_Model()
    {
        return SystemInfo.deviceModel;
    }

    public static void JumpScene(string strURL) {
        ScenePageManager.RequestScenePage(strURL);
    }

    public static string GetMainSpaceURL() {
        return ScenePageManager.HomePage;
    }

    public static string GetCurrentSpaceURL()
    {
        return ScenePageManager.GetCurrentScenePage().url;
    }

    /// <summary>
    /// No effect when there is no gyro; otherwise both the component's enabled flag and the gyro
    /// itself are switched.
    /// </summary>
    public static void SetGyroActivity(bool bEnabled)
    {
        if (SCameraManager.gyro != null)
        {
            SCameraManager.gyro.enabled = bEnabled;
            SCameraManager.gyro.EnableGyro(bEnabled);
        }
    }

    public static Quaternion QuaternionFromEuler(float fPitch, float fYaw, float fRoll)
    {
        return Quaternion.Euler(fPitch, fYaw, fRoll);
    }

    public static Material LoadMaterial(String strRes)
    {
        return Resources.Load<Material>(strRes);
    }

    public static Sprite CreateSimpleSprite(Texture2D tex2D)
    {
        // Covers the full texture with the pivot at its centre; a null texture throws when width
        // is read.
        return Sprite.Create(tex2D, new Rect(0.0f, 0.0f, tex2D.width, tex2D.height), new Vector2(0.5f, 0.5f));
    }

    /// <summary>
    /// Casts from Camera.main, the camera tagged MainCamera, rather than the mainCamera global set
    /// in Init, along the ray through the current mouse position.
    /// </summary>
    public static GameObject ClickRayTracing()
    {
        Vector3 vStart = Camera.main.transform.position;
        Vector3 vDir = Camera.main.ScreenPointToRay(Input.mousePosition).direction;
        return RayTracing(vStart, vDir);
    }

    public static GameObject RayTracing(Vector3 vStart, Vector3 vDir)
    {
        RaycastHit hit;
        // Physics.Raycast reports only the nearest collider, so when that collider has no
        // Rigidbody the result is null even if a body lies behind it.
        if (Physics.Raycast(vStart, vDir, out hit) && hit.rigidbody != null)
        {
            return hit.rigidbody.gameObject;
        }
        return null;
    }

    public static JsonData ParseJson(string strSrc)
    {
        // Null or empty input yields null, which Lua sees as nil; malformed JSON makes LitJson
        // throw.
        if (string.IsNullOrEmpty(strSrc))
        {
            return null;
        }
        return JsonMapper.ToObject(strSrc);
    }

    public static DebugOutputView GetDebugOutputView()
    {
        return DebugOutputView.instance;
    }

    public static void ShowHTML5WebPage(string strTitle, string strURL) {
        SU2NConnection.instace.U2N_U_OpenWeb(strTitle,strURL, null);
    }

    public static string GetDeviceUID() {
        return SystemInfo.deviceUniqueIdentifier;
    }

    /// <summary>
    /// Changes nothing unless the current SCamera has a camera carrying a Blur component.
    /// </summary>
    public static void SetPostProcessBlurEnabled(bool bEnabled) {
        SCamera sCamera = SCameraManager.GetCurrentSCamera();
        if (sCamera != null && sCamera.camera != null) {
            UnityStandardAssets.ImageEffects.Blur blur =
                sCamera.camera.GetComponent<UnityStandardAssets.ImageEffects.Blur>();
            if (blur != null) {
                blur.enabled = bEnabled;
            }
        }
    }

    public static void RequestWWW(string strURL, OnWWWCompleted callback, float fTimeoutPeriod) {
        ElviLorThread.Start(Coroutine_WWWWaitForRespond(strURL, callback, fTimeoutPeriod));
        
    }

    static System.Collections.IEnumerator Coroutine_WWWWaitForRespond(string strURL, OnWWWCompleted callback, float fTimeout) {
        WWW www = new WWW(strURL);
        yield return www;
        if (callback != null) {
            callback(www);
        }
    }

    public static void SendHttpRequestMsgTimeout(string strReqMsg, Action<string> callback, float fTimeoutPeriod) {
        ElviLorThread.Start(Coroutine_SendRequestAndWaitForRespondTimeout(strReqMsg, callback, fTimeoutPeriod));
    }

    /// <summary>
    /// Polls once per frame, adding Time.deltaTime each time; e.g. with fTimeout 5 at 60 fps the
    /// request gives up after about 300 frames. On timeout the request is disposed, an alert is
    /// shown and only the callback gets null, not the global hook.
    /// </summary>
    static System.Collections.IEnumerator Coroutine_SendRequestAndWaitForRespondTimeout(string strReqMsg, Action<string> callback, float fTimeout) {
        WWW www = new WWW(strReqMsg);
        float fTimer = 0.0f;
        while (true) {
            fTimer += Time.deltaTime;
            // The timeout is tested before isDone, so a response that completes on the very frame
            // the timer runs out is discarded.
            if (fTimer >= fTimeout) {
                Debug.Log("服务连接超时!");
                UIManager.alert.Show("服务连接超时", "确认", null, null, null, null, null, null);
                www.Dispose();
                if (callback != null) {
                    callback(null);
                }
                yield break;
            }
            
            if (!www.isDone) {
                yield return new WaitForEndOfFrame();
            }
            else {
                break;
            }
            
        }
        
        // A null error counts as success: the Lua global hook sees the text first, then the
        // per-request callback.
        if (www.error == null) {
            if (s_Event_OnRecieveRespondMsg != null) {
                s_Event_OnRecieveRespondMsg(www.text);
            }
            if (callback != null) {
                callback(www.text);                
            }        
        }
        else {
            Debug.Log("服务连接超时!");
            UIManager.alert.Show("服务连接超时", "确认", null, null, null, null, null, null);
            if (s_Event_OnRecieveRespondMsg != null) {
                s_Event_OnRecieveRespondMsg(null);
            }
            if (callback != null) {
                callback(null);
            }        
        }        
    }
    
    public static void SendHttpRequestMsg(string strReqMsg, Action<string> callback) {
        ElviLorThread.Start(Coroutine_SendRequestAndWaitForRespond(strReqMsg, callback));
    }

    /// <summary>
    /// Waits with no time limit. On error only the callback gets null, while the global hook is not
    /// called, unlike the timed variant.
    /// </summary>
    static System.Collections.IEnumerator Coroutine_SendRequestAndWaitForRespond(string strReqMsg, Action<string> callback) {
        WWW www = new WWW(strReqMsg);
        yield return www;
        
        if (www.error == null) {
            if (s_Event_OnRecieveRespondMsg != null) {
                s_Event_OnRecieveRespondMsg(www.text);
            }
            if (callback != null) {
                callback(www.text);                
            }        
        }
        else {
            Debug.Log("服务连接超时!");
            UIManager.alert.Show("服务连接超时", "确认", null, null, null, null, null, null);
            if (callback != null) {
                callback(null);
            }
        }        
    }

    public static void OpenWebpage(string strURL) {
        SU2NConnection.instace.U2N_U_OpenWeb(null, strURL, null);
    }

    /// <summary>
    /// Must follow Init and the setting of GlobalEventSrcCode. The script runs in the global table,
    /// so its top-level functions become globals that are then fetched by name. An exception is
    /// logged, not rethrown, and any delegates fetched before it keep their new values.
    /// </summary>
    public static void InitLuaGlobalEvents() {
        try
        { 
            if (!string.IsNullOrEmpty(s_strLuaGlobalEvents)) {
                luaenv.DoString(s_strLuaGlobalEvents, "LuaGlobalEvent", m_luaenv.Global);
                m_luaenv.Global.Get<string, OnGlobalRecognizedCallback>("recognize", out s_Event_OnGlobalRecognizing);
                m_luaenv.Global.Get<string, Action>("unrecognize", out s_Event_OnUnrecognize);
                m_luaenv.Global.Get<string, Action>("scriptloaded", out s_Event_OnScriptLoaded);
                // Camera callbacks are installed only when a camera exists, and only non-null
                // functions replace what the camera already holds.
                if (SCameraManager.currentCamera != null) {
                    SCameraBarcodeScannedCallback sCamScanningCallback = null;
                    m_luaenv.Global.Get<string, SCameraBarcodeScannedCallback>("qrcode_scanned", out sCamScanningCallback);
                    if (sCamScanningCallback != null) {
                        SCameraManager.currentCamera.SetBarcodeScannedCallback(sCamScanningCallback);
                    }
                    SCameraOnReceiveQRCodeVerifyRespondCallback qrcodeVerifyCallback = null;
                    m_luaenv.Global.Get<string, SCameraOnReceiveQRCodeVerifyRespondCallback>("recv_verify_respond",
                        out qrcodeVerifyCallback);
                    if (qrcodeVerifyCallback != null) {
                        SCameraManager.currentCamera.SetRecvQRCodeVerifyRespondCallback(qrcodeVerifyCallback);
                    }
                }
                
                m_luaenv.Global.Get("loadstart", out s_Event_OnStartLoading);
                m_luaenv.Global.Get("loadend", out s_Event_OnEndLoading);
                m_luaenv.Global.Get("loadprogress", out s_Event_OnLoadProgress);

                m_luaenv.Global.Get<string, Action>("angularhit", out s_Event_OnAngularHit);
                m_luaenv.Global.Get<string, Action>("linearhit", out s_Event_OnLinearHit);
                // The same delegate references are stored in static fields so that Destory can
                // remove exactly these listeners later.
                if (ElviLorInputEvent.instance != null) {
                    ElviLorInputEvent.instance.AddListener_OnAngularHit(s_Event_OnAngularHit);
                    ElviLorInputEvent.instance.AddListener_OnLinearHit(s_Event_OnLinearHit);
                }
                // Fetched last, so if an earlier step throws this hook keeps its previous value.
                m_luaenv.Global.Get<string, HttpRespondCallback>("http_recieve_respond", out s_Event_OnRecieveRespondMsg);
            }            
        }
        catch (Exception e) {
            Debug.LogError(e.ToString());
        }
    }

    /// <summary>
    /// Runs the C# post listeners; no effect when none are registered.
    /// </summary>
    public static void LuaGlobalRun() {
        if (s_Event_PostGlobalEventDo != null) {
            s_Event_PostGlobalEventDo();
        }
    }

    public static void Destory() {
        if (ElviLorInputEvent.instance != null) {
            ElviLorInputEvent.instance.RemoveListener_OnAngularHit(s_Event_OnAngularHit);
            ElviLorInputEvent.instance.RemoveListener_OnLinearHit(s_Event_OnLinearHit);
        }
        s_Event_OnRecieveRespondMsg = null;
        s_Event_OnUnrecognize = null;
        s_Event_OnScriptLoaded = null;
        s_Event_OnGlobalRecognizing = null;
        s_Event_OnStartLoading = null;
        s_Event_OnEndLoading = null;
        s_Event_OnLoadProgress = null;
        s_Event_OnAngularHit = null;
        s_Event_OnLinearHit = null;
        s_Event_PostGlobalEventDo = null;
        
        m_luaenv.Global.Dispose();
        // Disposing the global table reference and running a GC pass lets the environment release
        // delegate bridges before its reference is dropped.
        m_luaenv.GC();
        m_luaenv = null;
        // Clears the callbacks that InitLuaGlobalEvents may have given the camera, so it no longer
        // calls into the discarded environment.
        if (SCameraManager.currentCamera != null) {
            SCameraManager.currentCamera.SetBarcodeScannedCallback(null);
            SCameraManager.currentCamera.SetRecvQRCodeVerifyRespondCallback(null);
        }
        m_instance = null;
    }

    /// <summary>
    /// Returns null for an unknown name; a name without an assembly qualifier is looked up only in
    /// the calling assembly and the core library.
    /// </summary>
    public static Type GetTypeByName( string strTypeName )
    {
        return Type.GetType(strTypeName);
    }
}
