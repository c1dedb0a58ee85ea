/*
 * Scene nodes for scanning and for a screenshot-share button. Parser_Scanning follows the node
 * lifecycle: OnLoad stores the JSON and queues dataset and Lua files with the loader. Parser then
 * adds a cloud or local scanning manager to the shared GeneralObj and optionally loads a UI bundle
 * whose prefabs are placed on GeneralCanvas. It also waits for LUAManager's global post event
 * before forwarding its loading callbacks. Parser_ShotsAndShare loads a button bundle and wires
 * its click to a broadcast message.
 */
using Elvilor.Camera;
using Elvilor.Engine;
using LitJson;
using System;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class Parser_Scanning : Parser_Node
{
    private const string DETECTION = "Detection";
    private const string INTRODUCTION = "Introduction";
    private const string LOADING = "Loading";

    private const string DEFALUT_DETECTION = "http://assets.example/BaseRes/Android/resourcesbase/general/scanning|Detection|0";
    private IScanningManager m_sscanning = null;
    private Key_AssetBundle m_bundle = new Key_AssetBundle();
    private GameObject m_Detection;
    private GameObject m_Loading;

    public override void Parser(Transform parent)
    {
        JsonData js = m_jsondata;
        // bool.Parse accepts only "true" or "false" text, in any letter case, and throws on
        // anything else; a missing key means local scanning.
        bool useCloud = js.Contains("use_cloud") ? bool.Parse(js["use_cloud"].ToString()) : false;
        if(useCloud)
        {
            string app_key = js.Contains("cld_app_key") ? js["cld_app_key"].ToString() : null;
            string access = js.Contains("cld_client_access") ? js["cld_client_access"].ToString() : null;
            string secret = js.Contains("cld_client_secret") ? js["cld_client_secret"].ToString() : null;
            // Credentials are applied only when present and non-empty; otherwise the component
            // keeps whatever values it already holds.
            m_sscanning = GeneralScene.GeneralObj.AddComponent<SScanningManagerVuforiaCloud>();
            if (!string.IsNullOrEmpty(app_key))
            {
                m_sscanning.vuforia_app_license_key = app_key;
            }
            if (!string.IsNullOrEmpty(access))
            {
                m_sscanning.cloud_reco_client_access_key = access;
            }
            if (!string.IsNullOrEmpty(secret))
            {
                m_sscanning.cloud_reco_client_sercet_key = secret;
            }
        }
        else
        {
            m_sscanning = GeneralScene.GeneralObj.AddComponent<SScanningManagerVuforiaLocal>();
        }
        // This runs for both managers, after any credentials are set, and receives the node's full
        // JSON.
        m_sscanning.ParseScanning(js);
        m_sscanning.AddListener_StartScanning((item) => { });
        m_sscanning.AddListener_EndScanning((item) => { });
        // The UI bundle loads asynchronously, so its prefabs appear only when AssetLoadEvent later
        // succeeds.
        if (js.Contains("ui"))
        {
            m_bundle.Parser(js["ui"]);
            m_bundle.completed = AssetLoadEvent;
            m_bundle.progress = AssetLoadProgress;
            GeneralResourceLoader.Add(m_bundle);
        }
        // Loading callbacks are bound at that event, because they are read from LUAManager then
        // and not now.
        LUAManager.instance.AddListener_OnPostGlobalEventDo(OnLuaMgrGlobalPostCompile);
    }

    /// <summary>
    /// Forwards only the LUAManager loading handlers that are non-null when the event fires; a
    /// handler assigned afterwards is not passed on.
    /// </summary>
    void OnLuaMgrGlobalPostCompile()
    {
        if (m_sscanning != null)
        {
            if(LUAManager.instance.OnStartLoading != null)
            {
                m_sscanning.AddListener_StartLoading(LUAManager.instance.OnStartLoading);
            }
            if(LUAManager.instance.OnEndLoading != null)
            {
                m_sscanning.AddListener_EndLoading(LUAManager.instance.OnEndLoading);
            }
            if(LUAManager.instance.OnLoadProgress != null)
            {
                m_sscanning.AddListener_OnLoadProgress(LUAManager.instance.OnLoadProgress);
            }
        }
    }

    void AssetLoadEvent(WWW www)
    {
        // A failed download is ignored without logging, leaving m_Detection and m_Loading null.
        if (www.error == null)
        {
            AssetBundle bundle = GeneralBundleManager.LoadBundle(www);

            // The detection prefab is named by the bundle key's item, while the introduction and
            // loading prefabs use fixed asset names. A missing asset makes the cast null, and
            // Instantiate then throws.
            GameObject infab = bundle.LoadAsset(m_bundle.item) as GameObject;
            m_Detection = GameObject.Instantiate(infab);
            // SetParent keeps world position by default, so the instance's RectTransform is then
            // passed to Key_RectTransform.Assignment along with the prefab's.
            m_Detection.transform.SetParent(GeneralScene.GeneralCanvas.transform);
            Key_RectTransform.Assignment(infab.GetComponent<RectTransform>(), m_Detection.GetComponent<RectTransform>());

            GameObject outfab = bundle.LoadAsset(INTRODUCTION) as GameObject;
            // The introduction instance is not kept in a field.
            GameObject go = GameObject.Instantiate(outfab);
            go.transform.SetParent(GeneralScene.GeneralCanvas.transform);
            Key_RectTransform.Assignment(outfab.GetComponent<RectTransform>(), go.GetComponent<RectTransform>());

            GameObject loadfab = bundle.LoadAsset(LOADING) as GameObject;
            m_Loading = GameObject.Instantiate(loadfab);
            m_Loading.transform.SetParent(GeneralScene.GeneralCanvas.transform);
            Key_RectTransform.Assignment(loadfab.GetComponent<RectTransform>(), m_Loading.GetComponent<RectTransform>());
        }
    }
    void AssetLoadProgress(float progress)
    {
    }

    public override void OnRead(SceneResReader reader)
    {
    }

    /// <summary>
    /// This method only queues downloads. OnRead is empty, so these files are fetched by the loader
    /// but never read back into this node.
    /// </summary>
    public override void OnLoad(JsonData js, AbstractSceneLoader loader)
    {
        m_jsondata = js;
        // Each dataset entry may carry an "xml" file and a "dat" file; each is described as a
        // Key_Img and queued by url and version.
        if(js.Contains("dataset") && js["dataset"].IsArray)
        {
            for (int i = 0; i < js["dataset"].Count; i++)
            {
                if(js["dataset"][i].Contains("xml"))
                {
                    Key_Img img = new Key_Img();
                    img.Parser(js["dataset"][i]["xml"]);
                    loader.AddLoadItem(img.url, img.version);
                }
                if (js["dataset"][i].Contains("dat"))
                {
                    Key_Img img = new Key_Img();
                    img.Parser(js["dataset"][i]["dat"]);
                    loader.AddLoadItem(img.url, img.version);
                }
            }
        }

        if (js.Contains("item") && js["item"].IsArray)
        {
            for (int i = 0; i < js["item"].Count; i++)
            {
                // Only items whose "target" has a "lua" entry queue a script.
                if (js["item"][i].Contains("target") && js["item"][i]["target"].Contains("lua"))
                {
                    Key_Img lua = new Key_Img();
                    lua.Parser(js["item"][i]["target"]["lua"]);
                    loader.AddLoadItem(lua.url, lua.version);
                }
            }
        }

    }
}


public class Parser_VideoRecording : Parser_Node
{
    private const string DEFALUT_BUTTON = "http://assets.example/BaseRes/##/resourcesbase/general/generalcanvas|RecordButton|0";

    private Key_AssetBundle m_bundle = new Key_AssetBundle();
    private bool m_Recordingenable;
    private GameObject m_RecordingObj;

    private JsonData m_jd;
    public JsonData jd
    {
        get
        {
            return m_jd;
        }

        set
        {
            m_jd = value;
        }
    }
    public override void Parser(Transform parent)
    {
        JsonData js = m_jsondata;
    }

    /// <summary>
    /// Reactivates the shared GeneralCanvas; because the method is static, it reads no node state.
    /// </summary>
    private static void StopRecording()
    {
        GeneralScene.GeneralCanvas.SetActive(true);
    }
    private static bool isAddStopRecording = false;
}


public class Parser_ShotsAndShare : Parser_Node
{
    private const string DEFALUT_BUTTON = "http://assets.example/BaseRes/##/resourcesbase/general/generalcanvas|ShootButton|0";

    private Key_AssetBundle m_bundle = new Key_AssetBundle();

    private JsonData m_jd;
    public JsonData jd
    {
        get
        {
            return m_jd;
        }

        set
        {
            m_jd = value;
        }
    }
    /// <summary>
    /// Reads m_jd, which is set through the jd property, not m_jsondata from OnLoad, so jd must be
    /// assigned before this runs. Without a "bun" key no button is made.
    /// </summary>
    public override void Parser(Transform parent)
    {
        JsonData js = m_jd;
        if(js.Contains("bun"))
        {
            m_bundle.Parser(js["bun"]);
            m_bundle.completed = AssetLoadEvent;
            m_bundle.progress = AssetLoadProgress;
            GeneralResourceLoader.Add(m_bundle);
        }
    }
    
    void AssetLoadEvent(WWW www)
    {
        if (www.error == null)
        {
            AssetBundle bundle = GeneralBundleManager.LoadBundle(www);

            GameObject btnfab = bundle.LoadAsset(m_bundle.item) as GameObject;
            GameObject btn = GameObject.Instantiate(btnfab);
            btn.transform.SetParent(GeneralScene.GeneralCanvas.transform);
            Key_RectTransform.Assignment(btnfab.GetComponent<RectTransform>(), btn.GetComponent<RectTransform>());

            // A prefab without a Button component is still placed, just with no click action.
            Button _b = btn.GetComponent<Button>();
            if (_b != null)
            {
                _b.onClick.AddListener(OnRecording);
            }
        }
    }
    void AssetLoadProgress(float progress)
    {
    }
    
    /// <summary>
    /// Only broadcasts the message through Messenger; no capture happens in this class.
    /// </summary>
    private void OnRecording()
    {
            Messenger.Broadcast("BASEEVENT_SCREENSHOTS_SHARE");
    }
}
