/*
 * Starts the app once and then shows the home page. On Android and iOS it first asks the native
 * side for camera permission. It waits for a reply or for a one-second timeout, while other
 * platforms start at once. Init starts Vuforia, picks the home page URL for the chosen run mode
 * and stores it in ScenePageManager.HomePage, then sets up the base events, the base scene, the UI
 * and input. On the first launch it copies basedata.zip out of the bundled assets and unpacks it
 * into persistent storage before asking for the home page. F1 reloads the home page at any time.
 */
using Elvilor.Engine;
using LitJson;
using Elvilor.SkyBundle;
using System.Collections;
using UnityEngine;
using Vuforia;

public class AppMain : MonoBehaviour
{
    /// <summary>
    /// 相当于全局常量
    /// </summary>
    public enum RUN_MODE
    {
        LOCAL_PROJECT, // 本地工程
        DEV,    //开发模式，PC认定
        TEST,   //测试模式，手机端认定
        PRODUCT //生产模式，手机端认定， 请求主页 获取Unity调用Android和iOS平台接口，获取
    }

    /// <summary>
    /// 全局变量
    /// </summary>
    public static AppMain s_instance;
    /// <summary>
    /// The mode picked in the Inspector decides in SetHomePage which source becomes the home page
    /// URL: the dev or test field, PlayerPrefs values, or a local index file.
    /// </summary>
    [SerializeField, TooltipAttribute("主页地址"), HeaderAttribute("主页地址")]
    private RUN_MODE m_eMode = RUN_MODE.DEV;
    /// <summary>
    /// Created once in Init; constructing it registers the handlers for the BASEEVENT_ messages.
    /// </summary>
    private BaseEvent m_baseEvent;

    [SerializeField, TooltipAttribute("PC开发模式"), HeaderAttribute("PC开发模式"), TextArea(3, 20)]
    private string m_strDevBaseURL;
    [SerializeField, TooltipAttribute("线上测试模式"), HeaderAttribute("线上测试模式"), TextArea(3, 20)]
    private string m_strTestBaseURL;
    [SerializeField, TooltipAttribute("本地工程"), HeaderAttribute("本地工程"), TextArea(1, 20)]
    private string m_LocalProjectIndexFile = "Index.sol";

    /// <summary>
    /// Holds the URL worked out on the first successful call, so later calls reuse it without
    /// reading the fields or PlayerPrefs again.
    /// </summary>
    private string m_strURLCached = null;

    //初始化
    public void SetHomePage()
    {
        // The URL is only worked out while the cache is null or empty, so a mode whose source is
        // empty leaves it empty and it is worked out again on the next call.
        if (string.IsNullOrEmpty(m_strURLCached))
        {
            switch (this.m_eMode)
            {
                case RUN_MODE.DEV:
                    m_strURLCached = this.m_strDevBaseURL;
                    break;
                case RUN_MODE.TEST:
                    m_strURLCached = this.m_strTestBaseURL;
                    break;
                case RUN_MODE.PRODUCT:
                    m_strURLCached = PlayerPrefs.GetString("OSS_BaseURL") + "/AR_Explorer_" +
                        PlayerPrefs.GetString("Version") + '/' + PlayerPrefs.GetString("IndexFile");
                    break;
                case RUN_MODE.LOCAL_PROJECT:
                    //本地的sol工程
                    m_strURLCached = "file:///" + Application.dataPath + "/SOL_Project/" + m_LocalProjectIndexFile;
                    break;
            }

        }
        // Assigned even when the cache was already set, so HomePage is filled before any page
        // request reads it.
        ScenePageManager.HomePage = m_strURLCached;
    }

    /// <summary>
    /// Guards Init, because both the permission reply and the one-second fallback can reach it.
    /// </summary>
    private bool m_inited = false;

    void Init()
    {
        if (m_inited)
            return;
        m_inited = true;
        s_instance = this;


        // HomePage must be set before UnZipData runs, because that coroutine ends by requesting
        // it.
        VuforiaRuntime.Instance.InitVuforia();
        SetHomePage();
        Debug.Log("home:" + ScenePageManager.HomePage);
        Debug.Log("url:" + PlayerPrefs.GetString("native_IndexURL"));
        Debug.Log("ip:" + PlayerPrefs.GetString("native_baseURL"));
        m_baseEvent = new BaseEvent();
        // Keeps this object, and the input component added below, alive across scene loads.
        DontDestroyOnLoad(this.gameObject);
        SkySceneManager.InitBaseScene();
        UIManager.Create<UIManager>();
        this.gameObject.AddComponent<ElviLorInputEvent>();


        UnZipData();
    }

    /// <summary>
    /// Set by any reply to the permission request; once it is set, the one-second fallback no
    /// longer calls Init, and only a "1" reply does.
    /// </summary>
    bool m_doRequestCameraPermission = false;
    // Use this for initialization
    void Awake()
    {
        //申请权限
        SU2NConnection.Create();
        if (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer)
        {
            // Subscribes before sending the request, so the native reply is not missed.
            Messenger.AddListener<string>("U2N_N_RequestCameraPermission", RequestCameraPermission);
            {
                SU2NConnection.instace.U2N_U_RequestCameraPermission();
            }
            ;

            // If no reply arrives within one second, the app starts anyway.
            ElviLorThread.Delay(1f,()=>
            {
                if(!m_doRequestCameraPermission)
                    Init();
            });

        }
        else
        {
            Init();
        }


    }

    void RequestCameraPermission(string status)
    {

        m_doRequestCameraPermission = true;
        switch (status)
        {
            // Opens the first camera briefly at 100x100 and 15 fps, then sends the request again,
            // so another reply is expected.
            case "0":
                WebCamDevice[] devices = WebCamTexture.devices;
                WebCamTexture tmp = new WebCamTexture(devices[0].name, 100, 100, 15);
                tmp.Play();
                tmp.Stop();
                SU2NConnection.instace.U2N_U_RequestCameraPermission();
                break;
            case "1":
                Init();
                break;
            // Nothing starts on this reply, and the fallback is already turned off by the flag.
            case "-1":
                break;

        }
    }



    void UnZipData()
    {
        ElviLorThread.Start(UnZipData_Loading());
    }

	IEnumerator UnZipData_Loading()
	{
		// The key reads -1 only if it was never written, so the unpacking runs at most once per
		// install. The flag is written before the download, so it is not tried again on a later
		// launch.
		int isUnzip = PlayerPrefs.GetInt ("UnZipData_Loading", -1);
		if(isUnzip == -1)
		{
			PlayerPrefs.SetInt ("UnZipData_Loading", 1);
			string url;
			// These are the same three platform locations that
			// FileCacheManager.streamingAssetsFile returns.
			if(Application.platform == RuntimePlatform.Android)
                url = "jar:file:///" + Application.dataPath + "!/assets/basedata.zip";
			else if(Application.platform == RuntimePlatform.IPhonePlayer)
                url = "file://" + Application.dataPath + "/Raw/basedata.zip";
			else
                url = "file://" + Application.dataPath + "/StreamingAssets/basedata.zip";

			string outfile = Application.persistentDataPath + "/basedata.zip";
			string savefile = Application.persistentDataPath;
			
			Debug.Log (">>>>>url " + url);
			WWW www = new WWW(url);

			yield return www;
			
			if(!string.IsNullOrEmpty(www.error))
			{
				Debug.LogError (">>>>>error " + www.error);
			}

			// The bytes are first written to a file in persistent storage, which is then unpacked
			// into the root of that same storage.
			System.IO.File.WriteAllBytes (outfile, www.bytes);

			string errorstr = string.Empty;
			ZipHelper.UnZipFile(outfile, savefile, out errorstr);
            ElvilorDebug.Debug("解压错误:" +errorstr);
            if (!string.IsNullOrEmpty(errorstr))
			{
				Debug.LogError("解压错误：" + errorstr);
                ElvilorDebug.Debug("解压错误:" + errorstr);
            }
		}
		// Runs on every start, whether or not unpacking happened on this launch.
		ScenePageManager.RequestScenePage (ScenePageManager.HomePage);

	}

	// Update is called once per frame
	void Update () {
		if(Input.GetKeyDown(KeyCode.F1))
			ScenePageManager.RequestScenePage (ScenePageManager.HomePage);
	}


    void OnGUI()
    {
    }

}
