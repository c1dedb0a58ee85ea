/*
 * Drives an AR scan target from JSON settings: it may load a model asset bundle and a Lua script,
 * and it relays found and lost events to Lua, to global callbacks on LUAManager and to the base
 * class events. ParsingJson must run before the first find, because it creates the model and Lua
 * parts that OnTargetFound checks. The script binds its named functions once its text is
 * available, either inline or downloaded. A find with both parts starts the bundle download the
 * first time, and the download's completion creates, parents and shows the model. Alongside, a
 * node tree tracks the load state of generic AR parts, and an estimator folds per-download
 * progress into one weighted total.
 */
using UnityEngine;
using Elvilor.Engine;
using LitJson;
using System;
using System.Collections.Generic;
using XLua;

namespace Elvilor.Camera
{
    //Vuforia
    [LuaCallCSharp(GenFlag.No)]
    public class SScanningVuforiaLua : SScanningVuforiaBase{
        /// <summary>
        /// Set only when the target JSON has a "lua" entry; OnTargetFound needs it together with
        /// m_compModel to load the model.
        /// </summary>
        protected SScanningComponentLua m_compLua;
        /// <summary>
        /// Created from "res"; a later parse without "res" only updates the bundle and item names
        /// on an existing one.
        /// </summary>
        protected SScanningComponentModel m_compModel;

        public override void Initialize() {
            AddListener_TargetFound(OnTargetFound);
            AddListener_TargetLost(OnTargetLost);
        }

        //////////////////////////////////////////////////////////////////////////
        // Script
        //////////////////////////////////////////////////////////////////////////
        override public void Show(bool bEnabled) {
            // The model may not exist yet while its bundle is loading, so both null checks are
            // needed.
            if (m_compModel != null && m_compModel.m_gameObjChild != null)
                m_compModel.m_gameObjChild.SetActive(bEnabled);

            //当ARUI隐藏的时候结束场景
            if (!bEnabled) {
                // Hiding also ends the Lua scene; an exception from the script is logged rather
                // than thrown, so OnTargetLost still goes on to raise its end and lose events.
                try {
                    if (m_luaEndScanning != null)
                        m_luaEndScanning();
                }
                catch (Exception e) {
                    Debug.LogError(e.ToString());
                }
            }
        }

        //解析Json
        override public void ParsingJson(JsonData jd) {
            base.ParsingJson(jd);

            // Without a "target" object, nothing beyond the base parsing happens.
            if (jd.Contains("target")) {
                JsonData jdTarget = jd["target"];
                if (jdTarget.Contains("res")) {
                    // A "res" entry replaces any earlier model component, dropping the reference
                    // to its model object and its loading flag.
                    m_compModel = new SScanningComponentModel();
                    m_compModel.m_AssetBundle = new Key_AssetBundle();
                    m_compModel.m_AssetBundle.Parser((string)jdTarget["res"]);

                }
                else if (m_compModel != null) {
                    if (jdTarget.Contains("assetbundle")) { m_compModel.m_strBundle = jdTarget["assetbundle"].ToString(); }
                    if (jdTarget.Contains("itemname")) { m_compModel.m_strItemName = jdTarget["itemname"].ToString(); }
                }

                if (jdTarget.Contains("lua")) {
                    // Each parse that has "lua" makes a new Lua component and adds another
                    // LUA_Behaviour to this GameObject.
                    m_compLua = new SScanningComponentLua();
                    // The completion callback is set before parsing so that a file download
                    // reports back to LuaCompleted(WWW).
                    m_compLua.m_lua.completed = LuaCompleted;
                    m_compLua.m_lua.Parser(jdTarget["lua"]);
                    if (m_compLua.m_lua.isFile) {
                        GeneralResourceLoader.Add(m_compLua.m_lua);
                    }
                    // The behaviour must exist before LuaCompleted runs, since that method
                    // initializes it; inline script text is handled at once on the next line.
                    m_compLua.m_luaBehaviour = base.gameObject.AddComponent<LUA_Behaviour>();
                    if (!m_compLua.m_lua.isFile) { LuaCompleted(m_compLua.m_lua.lua); }
                }
            }
        }

        //lua加载完成
        private void LuaCompleted(WWW www) {
            // On a download error nothing happens: the behaviour is not initialized and the Lua
            // delegates stay null, so later finds and losses skip them.
            if (www.error == null) { LuaCompleted(www.text); }
        }

        // The script's source: downloaded, or given inline in "lua".
        private void LuaCompleted(string strLua) {
            {
                // The init callback hands this object to the script as the value "scanning".
                m_compLua.m_luaBehaviour.Init(strLua, () => {
                    m_compLua.m_luaBehaviour.SetLuaValue<SScanningVuforiaLua>("scanning", this);
                });
                // Each named script function is bound into a delegate field; the start and load
                // hooks live on m_compLua, while the end and lose hooks are inherited fields used
                // by Show and OnTargetLost.
                m_compLua.m_luaBehaviour.SetLuaFun("startscanning", out m_compLua.m_evtLuaStartScanning);
                m_compLua.m_luaBehaviour.SetLuaFun("endscanning", out m_luaEndScanning);
                m_compLua.m_luaBehaviour.SetLuaFun("losescanning", out m_luaLoseScanning);
                m_compLua.m_luaBehaviour.SetLuaFun("startload", out m_compLua.m_evtLuaStartLoad);
                m_compLua.m_luaBehaviour.SetLuaFun("endload", out m_compLua.m_evtLuaEndLoad);

                // The behaviour gets its bundle-load call only after the functions are bound.
                OnLoadBundle();
            }
        }

        public void OnLoadBundle() {
            // Does nothing when no behaviour was added; m_compLua must already have been set by
            // ParsingJson.
            if (m_compLua.m_luaBehaviour == null) return;
            m_compLua.m_luaBehaviour.OnLoadBundle();
        }

        ////////////////////////////////////////////////////////////////////////////
        //目标图识别到
        private void OnTargetFound(SScanning currScanning) {
            // With a verify component, a true result from the pre-check stops the find here; the
            // global recognizing callback is raised only when there is no verify component.
            if (m_compVerify != null) {//校验通过
                if(m_compVerify.OnTargetFound_PreQRVerifyCheck(currScanning))
                    return;
            } else {
                if (LUAManager.instance.OnGlobalRecognizing != null) {//每次识别时回调
                    LUAManager.instance.OnGlobalRecognizing(currScanning);
                }
            }


            //监听项
            if (m_compModel != null && m_compLua != null) {//如果有模型属性
                // Records that the target is in view, so a model that finishes downloading later
                // knows whether to appear.
                m_compModel.m_bIsShow = true;

                if (m_compModel.m_gameObjChild == null){//场景还未加载强制执行加载
                    // A find while a download is already running, or with no bundle, starts
                    // nothing new.
                    if (m_compModel.m_bIsLoading == false && m_compModel.m_AssetBundle != null) {
                        // The bundle is queued first and its callbacks are assigned afterwards;
                        // the start-load events fire in model, Lua, then base order.
                        GeneralResourceLoader.Add(m_compModel.m_AssetBundle);

                        if (m_compModel.m_evtStartLoad != null)
                            m_compModel.m_evtStartLoad();

                        if (m_compLua.m_evtLuaStartLoad != null)
                            m_compLua.m_evtLuaStartLoad();

                        if (m_evtOnStartLoad != null)
                            m_evtOnStartLoad();

                        m_compModel.m_AssetBundle.progress = OnProgress;
                        m_compModel.m_AssetBundle.completed = (WWW www) => {
                            if (www.error == null) {
                                // The model is built from the downloaded bytes and URL using the
                                // bundle's item, then parented to this target with a default
                                // transform.
                                m_compModel.m_gameObjChild = SkyGameObjectCach.instance.CreateGameObject(www.bytes, www.url, m_compModel.m_AssetBundle.item);
                                m_compModel.m_gameObjChild.transform.SetParent(base.gameObject.transform);
                                Key_Transform.SetDefault(m_compModel.m_gameObjChild.transform);

                                // If the target was lost during the download, m_bIsShow is false,
                                // so the model stays hidden and Show(true) is skipped; the
                                // end-load and start-scanning events fire either way.
                                m_compModel.m_gameObjChild.SetActive(m_compModel.m_bIsShow);
                                m_compModel.m_bIsLoading = false;

                                if (m_compModel.m_bIsShow)
                                    Show(true);

                                if (null != m_evtOnEndLoad)
                                    m_evtOnEndLoad();

                                if (m_compModel.m_evtEndLoad != null)
                                    m_compModel.m_evtEndLoad();

                                if (m_compLua.m_evtLuaEndLoad != null) 
                                    m_compLua.m_evtLuaEndLoad();

                                if (m_evtOnStartScanning != null)
                                    m_evtOnStartScanning(this);

                                if (null != m_compLua.m_evtLuaStartScanning)
                                    m_compLua.m_evtLuaStartScanning();
                            }
                            else {
                                // A failed download lets the next find ask for the bundle again.
                                m_compModel.m_bIsLoading = false;
                            }
                        };
                    }
                    // Set on every find while the model is missing; the completion callback clears
                    // it on success or error.
                    m_compModel.m_bIsLoading = true;
                }
                else {
                    // The model is already built, so a find after a loss shows it again and
                    // restarts the scene events without reloading.
                    Show(true);//有时丢失重新找回显示
                    //开始场景
                    if (m_evtOnStartScanning != null)
                        m_evtOnStartScanning(this);
                    if (null != m_compLua.m_evtLuaStartScanning)
                        m_compLua.m_evtLuaStartScanning();
                }
            }
            else {
                //开始场景
                if (m_evtOnStartScanning != null)
                    m_evtOnStartScanning(this);
                // Without both parts, only the start-scanning events fire, and the Lua one also
                // needs m_compLua.
                if (m_compLua != null && null != m_compLua.m_evtLuaStartScanning)
                    m_compLua.m_evtLuaStartScanning();
            }
        }

        //目标图丢失
        private void OnTargetLost(SScanning currScanning) {
            // Losing the target first calls the global callback, then clears the show flag so that
            // a download still running keeps its model hidden.
            if (null != LUAManager.instance.OnUnrecognize) {
                LUAManager.instance.OnUnrecognize();
            }

            if (m_compModel != null) {
                m_compModel.m_bIsShow = false;
            }

            // Show(false) hides the model and runs the script's endscanning before the base end
            // event and the script's losescanning.
            Show(false);

            if (m_evtOnEndScanning != null)
                m_evtOnEndScanning(this);

            if (m_luaLoseScanning != null)
                m_luaLoseScanning();
        }

        /// <summary>
        /// Forwards bundle download progress, set as the bundle's progress callback in
        /// OnTargetFound, to the base progress event.
        /// </summary>
        private void OnProgress(float fProgress) {
            if (null != m_evtOnProgress)
                m_evtOnProgress(fProgress);
        }
    }


    /// <summary>
    /// ARUI节点组
    /// </summary>
    public class SScanningComponentNode {
        /// <summary>
        /// Load stages of a node; only LOADING makes SScanningComponentGeneric check for missing
        /// model or video objects.
        /// </summary>
        [LuaCallCSharp(GenFlag.No)]
        public enum NODE_STATE {
            INVALID,
            PARSED,
            LOADING,
            PREPARED
        }
        //节点状态
        protected NODE_STATE m_eState = NODE_STATE.INVALID;
        public NODE_STATE state { 
            get { return m_eState; }
            set { m_eState = value; }
        }
        //节点显示状态
        protected bool m_bIsShown = false;
        public bool shown {
            get { return m_bIsShown; }
            set { m_bIsShown = value; }
        }
        //节点游戏实体
        protected GameObject m_gameObjNode;
        public GameObject gameobj {
            get { return m_gameObjNode; }
            set { m_gameObjNode = value; }
        }
        //父节点
        protected SScanningComponentNode m_Parent = null;
        public SScanningComponentNode parent {
            get { return m_Parent; }
            set { m_Parent = value; }
        }
        //子节点列表
        protected List<SScanningComponentNode> m_listChildren = null;
        /// <summary>
        /// Zero until the first AddChild creates the list.
        /// </summary>
        public int child_count { get { return m_listChildren != null ? m_listChildren.Count : 0; } }
        //兄弟节点
        protected SScanningComponentNode m_NextSibling = null;
        public SScanningComponentNode next_sibling {
            get { return m_NextSibling; }
            set { m_NextSibling = value; }
        }

        /// <summary>
        /// Appends the child, sets its parent and links the previous last child's next_sibling to
        /// it, so siblings form a forward chain in insertion order; the new child keeps whatever
        /// next_sibling it already had.
        /// </summary>
        public void AddChild(SScanningComponentNode child) {
            if (m_listChildren == null)
                m_listChildren = new List<SScanningComponentNode>();
            m_listChildren.Add(child);
            child.parent = this;

            //设置标志
            if (m_listChildren.Count > 1) {
                m_listChildren[m_listChildren.Count - 2].next_sibling = child;
            }
        }

        /// <summary>
        /// Returns null when no child was added or the index is at or past the count.
        /// </summary>
        public SScanningComponentNode GetChild(int iIndex) {
            if (m_listChildren != null && iIndex < m_listChildren.Count)
                return m_listChildren[iIndex];
            return null;
        }

        /// <summary>
        /// A node is complete only when every descendant is; a node with no children returns true,
        /// and subclasses add their own checks.
        /// </summary>
        public virtual bool IsRequiredResLoadedCompleted() {
            if (m_listChildren != null) {
                foreach (var it in m_listChildren)
                    if (!it.IsRequiredResLoadedCompleted())
                        return false;
            }
            return true;
        }
    }

    /// <summary>
    /// ARUI通用组件
    /// </summary>
    public class SScanningComponentGeneric : SScanningComponentNode
    {
        //脚本组件
        public Key_GenericLua m_LuaScript = null;
        public LUA_ScanneeGeneric m_luaScanneeGeneric = null;
        public bool m_bLuaCompleted = false;

        //根节点ID标识
        protected string m_strIDRoot;
        public string id_root {
            get { return m_strIDRoot; }
            set { m_strIDRoot = value; }
        }

        //AB组件
        public Key_GenericAssetBundle m_AssetBundle;
        //模型
        protected GameObject m_gameObjModel = null;
        public GameObject gameobj_model {
            get { return m_gameObjModel; }
            set { m_gameObjModel = value; }
        }
        //模型ID标识
        protected string m_strIDModel;
        public string id_model {
            get { return m_strIDModel; }
            set { m_strIDModel = value; }
        }

        //视频组件
        public Key_GenericFile m_VideoLoader;
        //视频
        protected GameObject m_gameObjVideo = null;
        public GameObject gameobj_video {
            get { return m_gameObjVideo; }
            set { m_gameObjVideo = value; }
        }
        //视频播放器
        public UnityEngine.Video.VideoPlayer m_videoPlayer = null;
        //视频声音
        public AudioSource m_audioSrc = null;
        //视频ID标识
        protected string m_strIDVideo;
        public string id_video {
            get { return m_strIDVideo; }
            set { m_strIDVideo = value; }
        }

        //生命周期
        public override bool IsRequiredResLoadedCompleted() {
            // Children are checked first; outside LOADING the node counts as complete, including
            // INVALID and PARSED. Example: in LOADING with a bundle set but no model object yet,
            // the result is false even if the video is ready.
            if (!base.IsRequiredResLoadedCompleted()) return false;
            if (m_eState == NODE_STATE.LOADING) {
                bool bModelComp = true;
                if (m_AssetBundle != null && m_gameObjModel == null) bModelComp = false;
                bool bVideoComp = true;
                if (m_VideoLoader != null && m_gameObjVideo == null) bVideoComp = false;
                return bModelComp && bVideoComp;
            }
            else {
                return true;
            }
        }

        static private GameObject m_vuforiaVide = null;
    }

    //加载进度估计器
    public class LoadProgressEstimator
    {
        /// <summary>
        /// Keys an entry by node and by whether it tracks the bundle or the video, so one node can
        /// hold two entries.
        /// </summary>
        public struct ENTRY : System.IEquatable<ENTRY> {
            public bool m_bIsAssetBundle;
            public SScanningComponentNode m_node;
            public ENTRY(bool bIsAssetBundle, SScanningComponentNode node) {
                m_bIsAssetBundle = bIsAssetBundle;
                m_node = node;
            }
            public bool Equals(ENTRY that) {
                return (that.m_bIsAssetBundle == m_bIsAssetBundle) && (that.m_node == m_node);
            }
        }
        //总进度
        private float m_fTotalProgress = 0.0f;
        public float total_progress { get { return m_fTotalProgress; } }
        //entry容器
        private Dictionary<ENTRY, float> m_dictProgEntries;
        //entry百分比
        private float m_fEntryPercentage = 1.0F;
        /// <summary>
        /// Weight of each entry, 1 divided by the entry count, recomputed on each add.
        /// </summary>
        public float entry_percentage { get { return m_fEntryPercentage; } }

        /// <summary>
        /// The first call only creates the dictionary and adds the node without checks. Later calls
        /// cast the nodes to SScanningComponentGeneric and skip the add when an entry of the same
        /// kind already has the same URL, so a shared download counts once. Example: three distinct
        /// bundles give each a weight of one third.
        /// </summary>
        public void AddEntry(SScanningComponentNode node, bool bIsAssetBundle = true) {
            if (m_dictProgEntries == null)
                m_dictProgEntries = new Dictionary<ENTRY, float>();
            else {
                SScanningComponentGeneric _node = (SScanningComponentGeneric)node;

                foreach (var it in m_dictProgEntries) {
                    SScanningComponentGeneric __node = (SScanningComponentGeneric)it.Key.m_node;

                    // Only entries of the same kind are compared: a bundle with bundles, a video with videos.
                    if (it.Key.m_bIsAssetBundle != bIsAssetBundle)
                        continue;
                    if (it.Key.m_bIsAssetBundle) {
                        if (__node.m_AssetBundle.url == _node.m_AssetBundle.url)
                            return;
                    }
                    else {
                        if (__node.m_VideoLoader.url == _node.m_VideoLoader.url)
                            return;
                    }
                }
            }

            m_dictProgEntries.Add(new ENTRY(bIsAssetBundle, node), 0.0f);
            m_fEntryPercentage = 1.0f / m_dictProgEntries.Count;
        }

        public void OnProgress(SScanningComponentNode node, bool bIsAssetBundle, float fIncr) {
            if (m_dictProgEntries != null) {
                float fCurrent;
                ENTRY iKey = new ENTRY(bIsAssetBundle, node);
                // Reports for a node and kind that were never added are ignored.
                if (m_dictProgEntries.TryGetValue(iKey, out fCurrent)) {
                    // fIncr is the entry's current progress, not a step, so the difference from
                    // the stored value is weighted and added. Example: with four entries, reports
                    // of 0.5 then 0.8 add 0.125 then 0.075, giving a total of 0.2.
                    float fIncrement = fIncr - fCurrent;
                    m_dictProgEntries[iKey] = fIncr;

                    m_fTotalProgress += (fIncrement * m_fEntryPercentage);
                }
            }
            else {//如果没有entry进度直接为1
                // If no entries were ever added, any report sets the total to complete.
                m_fTotalProgress = 1.0f;
            }
        }
    }

}
