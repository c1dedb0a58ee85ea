/*
 * Scene page that loads the general canvas and hands the scene's JSON to the parser system. Init
 * creates the static holder object with a LUASceneManager, queues the canvas asset bundle, creates
 * a camera at the origin and starts the parsers, loaders and Lua manager. OnLoad and OnStart pass
 * the JSON to ParserManager and start the resource reader, whose end callback runs the main parse
 * and registers the menu listeners. OnEnd removes those listeners, tears the subsystems down and
 * resets blur and camera. The canvas and holder are static, so GeneralObj and GeneralCanvas reach
 * them from anywhere.
 */
using System;
using UnityEngine;

using LitJson;
using Elvilor.Engine;
using Elvilor.Camera;

using UnityEngine.Video;
using UnityStandardAssets.ImageEffects;

public class GeneralScene : ScenePage
{
    /// <summary>
    /// Bundle descriptor parsed by Key_AssetBundle.Parser in Init; its item names the asset that
    /// AssetLoadEvent instantiates as the canvas.
    /// </summary>
    private const string DEFALUT_CANVAS = "http://assets.example/BaseRes/##/resourcesbase/general/generalcanvas|General|0";

    private static GameObject m_generalObj = null;

    private Key_AssetBundle m_bundle = new Key_AssetBundle();
    private SceneResReader m_reader = new SceneResReader();

    private static GameObject m_generalCanvas = null;

    /// <summary>
    /// Initial active state of the canvas. It is passed by reference to ParserManager, which may
    /// change it, and AssetLoadEvent uses whatever value it holds when the bundle arrives.
    /// </summary>
    private bool m_bInitActivity = true;

    private bool iscamerarun = true;

    public GeneralScene() { }

    public static GameObject GeneralObj
    {
        get
        {
            return m_generalObj;
        }
    }

    public static GameObject GeneralCanvas
    {
        get
        {
            return m_generalCanvas;
        }
    }

    public static GameObject GetGeneralCanvasGameObj()
    {
        return m_generalCanvas;
    }

    ~GeneralScene() { }

    /// <summary>
    /// The holder object is created before the bundle is queued, because AssetLoadEvent parents the
    /// canvas under it.
    /// </summary>
    public override void Init()
    {
        m_reader.SetOnEnd(OnReaderEnd);

        SkySceneManager.SetActiveScene("GeneralScene");

        m_generalObj = new GameObject("General Obj");
        m_generalObj.AddComponent<LUASceneManager>();

        m_bundle.Parser(DEFALUT_CANVAS);

        m_bundle.completed = AssetLoadEvent;
        GeneralResourceLoader.Add(m_bundle);

        // new camera
        SCameraManager.CreateCamera(SCameraType.VUFORIA, null);

        //Reset the new camera's actual position and rotation.
        SCameraManager.currentCamera.gameObject.transform.rotation = Quaternion.Euler(Vector3.zero);
        SCameraManager.currentCamera.gameObject.transform.position = Vector3.zero;

        ParserManager.Init();
        Parser_Canvas.Create();
        Parser_Node.Create();
        Parser_uinode.Create();
        GeneralResourceLoader.Start();
        GenericResourceLoader.Start();
        GeneralBundleManager.Clear();

        LUAManager.Init();
    }
    //load json file by general loader
    public override void OnLoad(JsonData jd, AbstractSceneLoader loader)
    {
        ParserManager.OnLoad(json, loader, ref m_bInitActivity);
    }

    public override void OnStart()
    {
        ParserManager.OnRead(json, m_reader);
        m_reader.Start();
    }

    /// <summary>
    /// Registered in Init as the reader's end callback. The listeners are added only here, and
    /// OnEnd removes them in pairs.
    /// </summary>
    public void OnReaderEnd()
    {
        if (!string.IsNullOrEmpty(name))
            SkySceneManager.SetActiveScene(name);
        ParserManager.ParserMain(json,ref m_bInitActivity);

        Messenger.AddListener("INDEX_GET_SCENE_LIST", GetSceneList);
        Messenger.AddListener("INDEX_GET_MY_CONFIG", GetMyConfig);
        Messenger.AddListener("INDEX_GET_MAP", GetMap);
        Messenger.AddListener("INDEX_GET_SCANNING", GetScanning);
        Messenger.AddListener("INDEX_GET_MAIN_MENU", GetMainMenu);
    }

    /// <summary>
    /// Resources.UnloadUnusedAssets runs after the managers and the object cache are cleared and
    /// m_generalObj is released, so the assets they held can be freed.
    /// </summary>
    public override void OnEnd()
    {
        Messenger.RemoveListener("INDEX_GET_SCENE_LIST", GetSceneList);
        Messenger.RemoveListener("INDEX_GET_MY_CONFIG", GetMyConfig);
        Messenger.RemoveListener("INDEX_GET_MAP", GetMap);
        Messenger.RemoveListener("INDEX_GET_SCANNING", GetScanning);
        Messenger.RemoveListener("INDEX_GET_MAIN_MENU", GetMainMenu);

        ParserManager.Destory();
        Parser_Canvas.Destory();
        Parser_Node.Destory();
        Parser_uinode.Destory();
        Key_AssetBundle.Destory();
        Key_Img.Destory();
        GenericResourceLoader.Destory();
        GeneralResourceLoader.Destory();
        LUAManager.Destory();
        IDManager.OnDestory();
        SkyGameObjectCach.instance.RemoveAll();

        m_generalObj = null;

        Resources.UnloadUnusedAssets();

        OnPreScenePageChange();
        SetBlur(false);
    }

    /// <summary>
    /// Runs when the canvas bundle download completes. On a download error nothing happens, and
    /// GeneralCanvas keeps its earlier value.
    /// </summary>
    private void AssetLoadEvent(WWW www)
    {
        if (www.error == null)
        {
            var assetBundle = GeneralBundleManager.LoadBundle(www);
            if (m_bundle != null && !string.IsNullOrEmpty(m_bundle.item))
            {
                m_generalCanvas = UnityEngine.Object.Instantiate(assetBundle.LoadAsset(m_bundle.item)) as GameObject;
                m_generalCanvas.transform.SetParent(m_generalObj.transform);
                m_generalCanvas.gameObject.SetActive(m_bInitActivity);
            }
            else
            {
                Debug.Log("GeneralScene:AssetLoadEvent() m_bundle is null or m_bundle.item is an emtpy string.");
            }
        }
    }
    private void AssetLoadProgress(float progress)
    {

    }

    void GetSceneList()
    {
        SU2NConnection.instace.U2N_U_OpenInforList(null, null);
    }

    void GetMyConfig()
    {
        SU2NConnection.instace.U2N_U_OpenMainMenu(null);
    }

    void GetMap()
    {
        SU2NConnection.instace.U2N_U_OpenMap(null, null);
    }

    void GetScanning()
    {
        SetBlur(false);
    }

    void GetMainMenu()
    {
        SetBlur(true);
    }

    /// <summary>
    /// Turns the Blur effect on the current camera on or off when the camera has one; the main-menu
    /// message turns it on, while the scanning message and OnEnd turn it off.
    /// </summary>
    void SetBlur(bool b)
    {
        var blur = SCameraManager.currentCamera.camera.GetComponent<Blur>();
        if (blur != null)
            blur.enabled = b;
    }

    /// <summary>
    /// Shuts down the scanning manager if one exists, then returns the current camera to the back
    /// hardware camera with continuous autofocus.
    /// </summary>
    static void OnPreScenePageChange()
    {
        SScanningManagerBase scanningM = SScanningManagerBase.GetSScanningManager();
        if (scanningM != null)
            scanningM.ShutDown();

        SCamera c = SCameraManager.GetCurrentSCamera();
        if (c != null)
        {
            c.SelectCamera(SCameraHardwareType.BACK);
            c.SetFocusMode(SCameraFocusMode.Continousauto);
        }
    }
}
