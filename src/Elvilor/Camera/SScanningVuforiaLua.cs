/*
 * Two Vuforia trackable handlers turn a JSON target description into content shown on a detected
 * image target. The generic one parses target.child[0] into a tree of nodes, each with an optional
 * Lua script, asset bundle and video. It ignores detections until every script file has run; on
 * the first detection it marks the tree LOADING and starts the loads, and when a node's required
 * resources finish it marks the tree PREPARED. The local one holds one model and one Lua
 * behaviour, loads the bundle on the first detection and reuses it after that. Both register for
 * tracker callbacks in Initialize and filter them the same way.
 */
using System.Collections.Generic;
using Elvilor.Engine;
using LitJson;
using UnityEngine;
using UnityEngine.Video;
using Vuforia;
using DG.Tweening;
using System;
using System.Collections;
using System.IO;
using XLua;

namespace Elvilor.Camera
{
    /// <summary>
    /// Tracker handler for a tree of scanned content. Parsing builds the node tree and its
    /// GameObjects, tracker events drive showing, hiding and loading, and loader callbacks finish
    /// the tree. m_compRoot, m_bAllLuaLoadCompleted and m_loadEstimator are the state these paths
    /// share.
    /// </summary>
    [LuaCallCSharp(GenFlag.No)]
    public class SScanningVuforiaLuaGeneric : SScanningVuforiaBase, ITrackableEventHandler
    {
        /// <summary>
        /// Set in Initialize to the TrackableBehaviour on the same GameObject, if there is one;
        /// this handler is registered with it.
        /// </summary>
        private TrackableBehaviour mTrackableBehaviour;
        /// <summary>
        /// Root of the node tree built from the first entry of target.child. It stays null until
        /// ParsingJson finds one, and Show and OnTargetFound return early while it is null.
        /// </summary>
        protected SScanningComponentGeneric m_compRoot;
        /// <summary>
        /// Becomes true once every node's script is marked complete, either at the end of
        /// ParsingJson or in the last LuaCompleted call. OnTargetFound does nothing before then.
        /// </summary>
        protected bool m_bAllLuaLoadCompleted = false;

        /// <summary>
        /// Gets one entry per bundle (flag true) and one per video (flag false) at parse time, and
        /// combines their progress into total_progress for the root script.
        /// </summary>
        protected LoadProgressEstimator m_loadEstimator = new LoadProgressEstimator();

        #region Public Function
        /// <summary>
        /// Maps the root node to a phase for callers: PRE before loading starts, LOAD while
        /// loading, and POST when loading is done or there is no tree. A root that is PREPARED or
        /// in any other state gives POST when its required resources are loaded and LOAD when they
        /// are not.
        /// </summary>
        public string GetLoadingState()
        {
            if(m_compRoot != null)
            {
                if (m_compRoot.state == SScanningComponentNode.NODE_STATE.PARSED)
                    return "PRE";

                if (m_compRoot.state == SScanningComponentNode.NODE_STATE.LOADING)
                    return "LOAD";

                if (m_compRoot.IsRequiredResLoadedCompleted())
                    return "POST";

                return "LOAD";
            }

            // With no root there is nothing to load, so the phase is reported as finished.
            return "POST";
        }

        public override void Initialize()
        {
            // Found and lost come from the tracker handler only; the TargetFound/TargetLost
            // listeners would report each change a second time.
            mTrackableBehaviour = GetComponent<TrackableBehaviour>();
            // Without a TrackableBehaviour on this GameObject no tracker callbacks arrive, so
            // nothing is ever found or lost.
            if (mTrackableBehaviour)
                mTrackableBehaviour.RegisterTrackableEventHandler(this);
        }

        /// <summary>
        /// Walks the tree depth first. For each node it sets the root object and model active or
        /// inactive, plays or stops the video, and calls the script's on_show or on_hide. A node
        /// with no root object is skipped along with its whole subtree.
        /// </summary>
        private void ShowRecursively(SScanningComponentGeneric node, bool bEnabled)
        {
            if (node.gameobj != null)
            {
                node.gameobj.SetActive(bEnabled);
                if (bEnabled)
                {
                    if (node.m_videoPlayer != null)
                    {
                        node.m_videoPlayer.Play();
                    }
                }
                else
                {
                    if (node.m_videoPlayer != null)
                    {
                        // VideoPlayer.Stop resets playback time to zero, so each show starts the
                        // video from the beginning.
                        node.m_videoPlayer.Stop();
                    }
                }

                if (node.gameobj_model != null)
                    node.gameobj_model.SetActive(bEnabled);

                if (node.m_luaScanneeGeneric != null)
                {
                    if(bEnabled)
                    {
                        if (node.m_luaScanneeGeneric.on_show != null)
                            node.m_luaScanneeGeneric.on_show();
                    }
                    else
                    {
                        if (node.m_luaScanneeGeneric.on_hide != null)
                            node.m_luaScanneeGeneric.on_hide();
                    }
                }

                // Children are handled after their parent, so a parent's on_show runs before its
                // children's.
                for (int i = 0; i < node.child_count; i++)
                {
                    SScanningComponentNode chd = node.GetChild(i);
                    ShowRecursively((SScanningComponentGeneric)chd, bEnabled);
                }
            }
        }

        /// <summary>
        /// Hiding also returns the root, and only the root, to PARSED. The next detection then
        /// takes the PARSED branch in OnTargetFound and starts the load tasks.
        /// </summary>
        public override void Show(bool bEnabled)
        {
            if (m_compRoot == null)
                return;
            ShowRecursively(m_compRoot, bEnabled);
            if(bEnabled == false)
            {
                m_compRoot.state = SScanningComponentNode.NODE_STATE.PARSED;
            }
        }

        /// <summary>
        /// Fills one node from its JSON object: it creates the root GameObject, then sets up the
        /// script, bundle, video and ids. Bundles and videos are only described here; their loading
        /// starts in StartLoadTaskHierarchy on detection. m_bLuaCompleted is true for a node with
        /// no "lua" key and true after an inline script runs. It is false for a script file until
        /// LuaCompleted handles it.
        /// </summary>
        private void OnParsingJson_NodeData(JsonData jdNode, SScanningComponentGeneric compNode)
        {
            if (jdNode.Contains("name"))
            {
                compNode.id_root = jdNode["name"].ToString();
            }

            // Created before the script so the LUA_ScanneeGeneric component below has an object to
            // attach to. A child's call finds its parent's object already made.
            CreateNodeRootGameObject(compNode);

            compNode.m_bLuaCompleted = true;
            // Load Lua Script First
            // Set Lua Script Variable
            /*********************************************************************************************
                "lua":              // The lua string of the target found
                    A relative path (recommended) starting from Streaming Assets Path,
                    or a net path (not recommended) starting from the network address.
            *********************************************************************************************/
            if (jdNode.Contains("lua"))
            {
                // Cleared so that IsLuaLoadCompletedRecursively keeps waiting for this node until
                // its script is handled.
                compNode.m_bLuaCompleted = false;
                compNode.m_LuaScript = new Key_GenericLua();
                compNode.m_LuaScript.node = compNode;
                compNode.m_LuaScript.completed = LuaCompleted;
                compNode.m_LuaScript.Parser(jdNode["lua"]);
                // A script file is fetched by the loader, which later calls LuaCompleted with this
                // node. Inline source needs no fetch.
                if (compNode.m_LuaScript.isFile)
                    GenericResourceLoader.Add(compNode.m_LuaScript, compNode);

                // Every node parsed here already has a root object from CreateNodeRootGameObject,
                // so a scripted node always gets a LUA_ScanneeGeneric component.
                if(compNode.gameobj != null)
                    compNode.m_luaScanneeGeneric = compNode.gameobj.AddComponent<LUA_ScanneeGeneric>();
                // Inline source runs at once; the tree's check comes at the end of ParsingJson.
                if (!compNode.m_LuaScript.isFile && compNode.m_luaScanneeGeneric != null)
                {
                    LuaInit(compNode.m_LuaScript.lua, compNode);
                    // Marked complete at once, since inline source has already run.
                    compNode.m_bLuaCompleted = true;
                }
            }

            /*********************************************************************************************
                Prepare resource asset bundle for model
                "res":              // The asset bundle description of the model
            *********************************************************************************************/
            if (jdNode.Contains("res"))
            {
                compNode.m_AssetBundle = new Key_GenericAssetBundle();
                compNode.m_AssetBundle.Parser((string)jdNode["res"]);

                // The true flag marks an asset-bundle entry. The video entry below passes false,
                // and the two progress handlers pass the same flags.
                if (m_loadEstimator != null)
                    m_loadEstimator.AddEntry(compNode, true);
            }

            /*********************************************************************************************
                Specified unique id for current model.
                This Id can be bounded with Lua and using Lua script to get the gameobject. ex. Scanning.GetGameObject()
            *********************************************************************************************/
            if (jdNode.Contains("res_id"))
            {
                // Ids are only stored here. They are used when the model or video object is
                // created, where a non-empty id registers that object with IDManager.
                compNode.id_model = jdNode["res_id"].ToString();
            }

            /*********************************************************************************************
               "video":             // A relative path (recommended) starting from Streaming Assets Path,
                                    // or a net path (not recommended) starting from the network address.
            *********************************************************************************************/
            if (jdNode.Contains("video"))
            {
                compNode.m_VideoLoader = new Key_GenericFile();
                compNode.m_VideoLoader.Parser((string)jdNode["video"]);

                if (m_loadEstimator != null)
                    m_loadEstimator.AddEntry(compNode, false);
            }
            /*********************************************************************************************
                Specified unique id for current video. 
                This Id can be bounded with Lua and using Lua script to get the gameobject. ex. Scanning.GetGameObject()
            *********************************************************************************************/
            if (jdNode.Contains("vid_id"))
            {
                compNode.id_video = jdNode["vid_id"].ToString();
            }


        }

        /// <summary>
        /// Parses a node, then its "child" array in order. Each child is attached to this node
        /// before it is parsed, so a parent is always filled in before its children, depth first.
        /// </summary>
        private void OnParsingJson_NodeHierarchy(JsonData jdNode, SScanningComponentGeneric compNode)
        {
            OnParsingJson_NodeData(jdNode, compNode);
            if(jdNode.Contains("child"))
            {
                JsonData jdChildArray = jdNode["child"];
                for(int i = 0; i < jdChildArray.Count; i++)
                {
                    JsonData jdChild = jdChildArray[i];
                    SScanningComponentGeneric compChild = new SScanningComponentGeneric();
                    compNode.AddChild(compChild);
                    OnParsingJson_NodeHierarchy(jdChild, compChild);
                }
            }
        }

        /// <summary>
        /// Only the first element of target.child becomes the root; further elements are not read.
        /// Example: a root with a script file and one child with inline source leaves the root
        /// false and the child true. The check below fails, and readiness waits for the root's
        /// LuaCompleted call.
        /// </summary>
        public override void ParsingJson(JsonData jd)
        {
            base.ParsingJson(jd);

            /*********************************************************************************************
                Parsing the GameObject that created when target found
            *********************************************************************************************/
            // Parser "target" block
            if (jd.Contains("target"))
            {
                JsonData jdTarget = jd["target"];
                if (jdTarget.Contains("child"))
                {
                    JsonData jdChildArray = jdTarget["child"];
                    if(jdChildArray.Count > 0)
                    {
                        JsonData jdChild = jdChildArray[0];
                        
                        // Root Node
                        m_compRoot = new SScanningComponentGeneric();
                        OnParsingJson_NodeHierarchy(jdChild, m_compRoot);
                        // A tree with no script file to wait for is ready now.
                        if (IsLuaLoadCompletedRecursively(m_compRoot))
                        {
                            m_bAllLuaLoadCompleted = true;
                            m_compRoot.state = SScanningComponentNode.NODE_STATE.PARSED;
                        }
                    }
                }
            }
        }

        // Lua Custom Script
        private void LuaCompleted(WWW www, SScanningComponentGeneric node)
        {
            // A failed download is logged, and the node is still marked complete below. One bad
            // script file therefore does not keep the tree from becoming ready; that node just
            // runs no script.
            if (www.error == null)
            {
                LuaInit(www.text, node);
            }
            else
            {
                Debug.LogError("ERROR：" + www.error);
            }

            node.m_bLuaCompleted = true;

            // Check,
            // if (all lua node be loaded completed)
            //   m_bAllLuaLoadCompleted = true
            //   Change Root node.state to PARSED
            if(IsLuaLoadCompletedRecursively(m_compRoot))
            {
                // Each completion rechecks the whole tree. Only the call for the last outstanding
                // script file finds it complete and sets the flag and the root state.
                m_bAllLuaLoadCompleted = true;
                m_compRoot.state = SScanningComponentNode.NODE_STATE.PARSED;
            }
        }
        #endregion

        #region Private Function
        /// <summary>
        /// Runs the script source on the node's component and sets the Lua value "scanning" to this
        /// handler in the callback passed to Init. The caller must have added m_luaScanneeGeneric
        /// to the node first.
        /// </summary>
        private void LuaInit(string strLua, SScanningComponentGeneric node)
        {
            node.m_luaScanneeGeneric.Init(strLua, () =>
            {
                node.m_luaScanneeGeneric.SetLuaValue("scanning", this);
            });
        }

        /// <summary>
        /// Depth-first check that returns false at the first node whose script is still pending.
        /// Children of an incomplete node are not visited.
        /// </summary>
        private bool IsLuaLoadCompletedRecursively(SScanningComponentGeneric node)
        {
            if (node.m_bLuaCompleted == false)
                return false;

            for (int i = 0; i < node.child_count; i++)
            {
                SScanningComponentGeneric nodeChild = (SScanningComponentGeneric)node.GetChild(i);
                if (IsLuaLoadCompletedRecursively(nodeChild) == false)
                    return false;
            }

            return true;
        }

        /// <summary>
        /// Tracker callback. The three seen statuses count as found, but only while the scanning
        /// manager reports activity; otherwise those detections are dropped. Every other status
        /// counts as lost.
        /// </summary>
        public void OnTrackableStateChanged(TrackableBehaviour.Status previousStatus, TrackableBehaviour.Status newStatus)
        {
            if (newStatus == TrackableBehaviour.Status.DETECTED ||
                newStatus == TrackableBehaviour.Status.TRACKED ||
                newStatus == TrackableBehaviour.Status.EXTENDED_TRACKED)
            {
                if(SScanningManagerBase.instance.GetScanningActivity())
                    OnTargetFound(this);
            }
            else
            {
                // Check Vuforia issue 不在场景中 但中场景中不显示
                if(previousStatus == TrackableBehaviour.Status.UNKNOWN &&
                    newStatus == TrackableBehaviour.Status.NOT_FOUND)
                {
                    // The UNKNOWN to NOT_FOUND step is dropped, so a target reported absent
                    // without ever having been seen raises no loss.
                    return;
                }
                OnTargetLost(this);
            }
        }

        // 递归处理任务
        private void StartLoadTaskHierarchy(SScanningComponentNode node)
        {
            // The unchecked cast holds because the parser builds every node as
            // SScanningComponentGeneric.
            SScanningComponentGeneric nodeGeneric = (SScanningComponentGeneric)node;
            if (nodeGeneric.m_AssetBundle != null)
            {
                // The node and both handlers are set on the bundle key before it is handed to the
                // loader.
                nodeGeneric.m_AssetBundle.node = nodeGeneric;
                nodeGeneric.m_AssetBundle.progress = OnLoadProgress_AssetBundle;
                nodeGeneric.m_AssetBundle.completed = OnLoadCompleted_AssetBundle;
                GenericResourceLoader.Add(nodeGeneric.m_AssetBundle, nodeGeneric);
            }
            if (nodeGeneric.m_VideoLoader != null)
            {
                // A video is not downloaded here. Its URL goes straight to a VideoPlayer, so the
                // video part is set up at once, inside this call.
                OnLoadCompleted_Video(nodeGeneric);
            }

            // 此时要求就去访问lua脚本中的回调 LoadStart
            if (nodeGeneric.m_luaScanneeGeneric != null && nodeGeneric.m_luaScanneeGeneric.load_start != null)
            {
                // load_start runs for each node after its own tasks are queued and before its
                // children's, so parents hear it first.
                nodeGeneric.m_luaScanneeGeneric.load_start();
            }

            // 递归所有子节点
            // 虚拟扫描图一旦被扫到,我们就递归处理所有子节点的模型加载任务
            for (int i = 0; i < node.child_count; i++)
            {
                SScanningComponentNode nodeChild = node.GetChild(i);
                StartLoadTaskHierarchy(nodeChild);
            }

        }

        // 开始Load
        public void StartLoadTask()
        {
            // OnTargetFound calls this only after checking that the root exists and marking the
            // tree LOADING.
            StartLoadTaskHierarchy(m_compRoot);
        }



        // 递归设置状态
        private void SetNodeStateHierarchy(SScanningComponentNode node, SScanningComponentGeneric.NODE_STATE eState)
        {
            for (int i = 0; i < node.child_count; i++)
            {
                SScanningComponentNode nodeChild = node.GetChild(i);
                SetNodeStateHierarchy(nodeChild, eState);
            }
            node.state = eState;
        }
        // 递归设置显示状态
        private void SetNodeShownHierarchy(SScanningComponentNode node, bool bShown)
        {
            // Same post-order walk for the shown flag, which OnAllResLoadCompletedHierarchy later
            // reads to decide what to activate.
            for (int i = 0; i < node.child_count; i++)
            {
                SScanningComponentNode nodeChild = node.GetChild(i);
                SetNodeShownHierarchy(nodeChild, bShown);
            }
            node.shown = bShown;
        }

        /// <summary>
        /// Does nothing until a root exists and all script files are done. If the verification
        /// check returns true, the detection is dropped and every shown flag is cleared. Otherwise
        /// all nodes are marked shown, and the root script's on_targetfound, if set, replaces the
        /// built-in reaction. Without it, a PARSED root starts loading and a PREPARED root is
        /// shown. A LOADING root needs nothing more, because completion activates the shown nodes.
        /// </summary>
        private void OnTargetFound(SScanning currScanning)
        {
            if (m_compRoot == null)
                return;

            // Root node's Lua scripts should loaded completed before root node state be change.
            if (m_bAllLuaLoadCompleted == false)
                return;

            // 扫描验证,不通过视为扫描没有找到,直接返回
            // JsonParsing中对m_compVerify进行赋值 SetCompVerifyLocal, SetCompVerifyServer
            if (m_compVerify != null)
            {
                if (m_compVerify.OnTargetFound_PreQRVerifyCheck(currScanning))
                {
                    SetNodeShownHierarchy(m_compRoot, false);
                    return;
                }
            }
            else
            {
                // The global recognizing hook runs only when no verification component is set.
                if (LUAManager.instance.OnGlobalRecognizing != null)
                    LUAManager.instance.OnGlobalRecognizing(currScanning);
            }

            #region Set STATE
            {
                // 递归设置状态
                SetNodeShownHierarchy(m_compRoot, true);
                if (m_compRoot.m_luaScanneeGeneric != null && m_compRoot.m_luaScanneeGeneric.on_targetfound != null)
                {
                    m_compRoot.m_luaScanneeGeneric.on_targetfound();
                }
                else
                {
                    switch (m_compRoot.state)
                    {
                        case SScanningComponentNode.NODE_STATE.PARSED:
                            {
                                // 递归设置状态
                                SetNodeStateHierarchy(m_compRoot, SScanningComponentNode.NODE_STATE.LOADING);
                                // 递归处理任务
                                StartLoadTask();
                                break;
                            }
                        case SScanningComponentNode.NODE_STATE.PREPARED:
                            {
                                Show(true);
                                break;
                            }
                    }
                }
            }
            #endregion
        }

        /// <summary>
        /// Runs the global unrecognize hook and the root script's on_targetlost first. Show(false)
        /// then hides the tree, stops videos, calls the on_hide hooks and returns the root to
        /// PARSED.
        /// </summary>
        private void OnTargetLost(SScanning currScanning)
        {
            if (LUAManager.instance.OnUnrecognize != null)
                LUAManager.instance.OnUnrecognize();

            if (m_compRoot != null && m_compRoot.m_luaScanneeGeneric != null && m_compRoot.m_luaScanneeGeneric.on_targetlost != null)
            {
                m_compRoot.m_luaScanneeGeneric.on_targetlost();
            }

            Show(false);
        }

        // 进度回调
        void OnLoadProgress(float fProgress)
        {
            // 访问Lua脚本
            if (m_compRoot.m_luaScanneeGeneric != null && m_compRoot.m_luaScanneeGeneric.on_progress != null)
                m_compRoot.m_luaScanneeGeneric.on_progress(fProgress);
        }

        // 资源加载-AssetBundle加载进度
        void OnLoadProgress_AssetBundle(float fProgress, SScanningComponentGeneric node)
        {
            // Records this bundle's fraction under its node, then passes the estimator's combined
            // figure, not the single fraction, to the root script.
            m_loadEstimator.OnProgress(node, true, fProgress); // AssetBundle加载进度回调中处理进度统一
            OnLoadProgress(m_loadEstimator.total_progress); // 进度
        }

        // 资源加载-视频加载进度
        void OnLoadProgress_Video(float fProgress, SScanningComponentGeneric node)
        {
            m_loadEstimator.OnProgress(node, false, fProgress); // Video加载进度回调中处理进度统一
            OnLoadProgress(m_loadEstimator.total_progress); // 进度
        }

        // 资源加载-创建节点部件的总摆放GameObject
        void CreateNodeRootGameObject(SScanningComponentGeneric node)
        {
            // Each node gets its root object only once. A root node's object hangs under this
            // component's transform and any other under its parent node's object. It starts
            // inactive, so nothing shows before detection and loading. It is named after id_root
            // or "root", and a non-empty id_root also registers it with IDManager.
            if (node.gameobj == null)
            {
                Transform transParent;
                if (node.parent == null)
                    transParent = transform;
                else
                    transParent = node.parent.gameobj.transform;
                node.gameobj = new GameObject(string.IsNullOrEmpty(node.id_root) ? "root" : node.id_root);
                node.gameobj.SetActive(false);
                node.gameobj.transform.SetParent(transParent);
                Key_Transform.SetDefault(node.gameobj.transform);

                if(!string.IsNullOrEmpty(node.id_root))
                {
                    IDManager.Add(node.id_root, node.gameobj);
                }
            }
        }

        // 资源加载-AssetBundle加载成功回调
        void OnLoadCompleted_AssetBundle(WWW www, SScanningComponentGeneric node)
        {
            // On a failed download nothing happens here: the node gets no model, and this path
            // does not move the tree to PREPARED.
            if (www.error == null)
            {
                if (node == null || node.m_AssetBundle == null || node.m_AssetBundle.item == null)
                {
                    return;
                }

                // The model is built from the downloaded bytes and the item named in the bundle
                // key. It is then placed at the origin of the node's root object with no rotation
                // and unit scale.
                node.gameobj_model = SkyGameObjectCach.instance.CreateGameObject(www.bytes, www.url, node.m_AssetBundle.item);

                if (node.gameobj == null)
                    return;

                node.gameobj_model.transform.SetParent(node.gameobj.transform);
                node.gameobj.transform.SetParent(this.gameObject.transform);

                if (!string.IsNullOrEmpty(node.id_model)) IDManager.Add(node.id_model, node.gameobj_model);

                node.gameobj_model.transform.localPosition = Vector3.zero;
                node.gameobj_model.transform.localRotation = Quaternion.identity;
                node.gameobj_model.transform.localScale = Vector3.one;

                // The readiness test is per node, but success marks the whole tree from the root
                // as PREPARED and activates the shown nodes.
                if (node.IsRequiredResLoadedCompleted()) // 如果两个加载任务全部执行完毕，设置状态
                {
                    OnAllResLoadCompleted(); // 递归设置所有节点
                }
            }
        }

        // 资源加载-视频加载完成回调
        void OnLoadCompleted_Video(SScanningComponentGeneric node)
        {
            //------------------绑定视频播放器到目标图片上-------------
            string strUrl = node.m_VideoLoader.url;

            // 加载预置: each node keeps its own video object, made on its first load.
            if (node.gameobj_video == null)
                node.gameobj_video = Instantiate(Resources.Load("VuforiaVideo")) as GameObject;
            // The object gets the fixed name "video" and sits at the centre of the node's root
            // object, scaled to 0.05 on each axis. A non-empty id_video registers it with
            // IDManager.
            node.gameobj_video.name = "video";
            node.gameobj_video.transform.SetParent(node.gameobj.transform);
            if (!string.IsNullOrEmpty(node.id_video)) IDManager.Add(node.id_video, node.gameobj_video);

            node.gameobj_video.transform.localPosition = Vector3.zero;
            node.gameobj_video.transform.localRotation = Quaternion.identity;
            node.gameobj_video.transform.localScale = new Vector3(0.05f, 0.05f, 0.05f);

            // 获取播放器
            node.m_audioSrc = node.gameobj_video.GetComponent<AudioSource>();
            // An AudioSource is added if the prefab lacks one. The player setup below also needs a
            // VideoPlayer on the prefab; without one, no playback is set up.
            if (node.m_audioSrc == null)
                node.m_audioSrc = node.gameobj_video.AddComponent<AudioSource>();

            node.m_videoPlayer = node.gameobj_video.GetComponent<VideoPlayer>();
            if (node.m_videoPlayer != null && node.m_audioSrc != null)
            {
                node.m_videoPlayer.audioOutputMode = VideoAudioOutputMode.AudioSource;
                // The video loops, and neither component starts on its own; playback begins in the
                // coroutine once preparation finishes.
                node.m_videoPlayer.isLooping = true;
                node.m_videoPlayer.playOnAwake = false;
                node.m_audioSrc.playOnAwake = false;

                node.m_videoPlayer.url = strUrl;
                node.m_videoPlayer.EnableAudioTrack(0, true);
                node.m_videoPlayer.SetTargetAudioSource(0, node.m_audioSrc); //设定音源（主音源，在播放过程中不可更改）
                // Prepare runs asynchronously, so the coroutine started next polls until the
                // player reports it is ready.
                node.m_videoPlayer.Prepare();

                ElviLorThread.Start(Coroutine_VideoPlayPrepared(node));
            }

            // Checked here as well as in the bundle handler, since either load may be the node's
            // last. This call runs synchronously while StartLoadTaskHierarchy walks the tree.
            if (node.IsRequiredResLoadedCompleted()) // 如果两个加载任务全部执行完毕，设置状态
            {
                OnAllResLoadCompleted(); // 递归设置所有节点
            }
        }

        /// <summary>
        /// Logs, then waits a frame at a time until the player is prepared or no longer set. If the
        /// player is still there, its renderer is enabled and playback starts.
        /// </summary>
        IEnumerator Coroutine_VideoPlayPrepared(SScanningComponentGeneric node)
        {
            if (node.m_luaScanneeGeneric != null)
                Debug.Log("Coroutine_VideoPlayPrepared; " + node.m_luaScanneeGeneric.runCount);
            else
                Debug.Log("Coroutine_VideoPlayPrepared; ");

            while (node.m_videoPlayer != null && node.m_videoPlayer.isPrepared == false)
            {
                yield return new WaitForEndOfFrame();
            }

            if(node.m_videoPlayer != null)
            {
                Renderer renderer = node.m_videoPlayer.gameObject.GetComponent<Renderer>();
                if (renderer != null)
                {
                    renderer.enabled = true;
                }

                node.m_videoPlayer.Play();
            }

        }

        /// <summary>
        /// Turns renderers on or off in every node's model and video objects, including inactive
        /// children, without changing which GameObjects are active.
        /// </summary>
        public void SetAllRendererActivity(bool bEnabled)
        {
            OnAllRendererActivityHierarchy(m_compRoot, bEnabled);
        }
        void OnAllRendererActivityHierarchy(SScanningComponentGeneric node, bool bEnabled)
        {
            if (node.gameobj_model != null)
            {
                Renderer[] renderers = node.gameobj_model.GetComponentsInChildren<Renderer>(true);
                if (renderers != null)
                {
                    foreach (Renderer renderer in renderers)
                    {
                        renderer.enabled = bEnabled;
                    }
                }
            }

            if (node.gameobj_video != null)
            {
                Renderer[] renderers = node.gameobj_video.GetComponentsInChildren<Renderer>(true);
                if (renderers != null)
                {
                    foreach (Renderer renderer in renderers)
                    {
                        renderer.enabled = bEnabled;
                    }
                }
            }

            // 递归所有子节点
            for (int i = 0; i < node.child_count; i++)
            {
                SScanningComponentNode nodeChild = node.GetChild(i);
                OnAllRendererActivityHierarchy((SScanningComponentGeneric)nodeChild, bEnabled);
            }
        }

        /// <summary>
        /// Called from either load handler of any node; the walk always starts at the root.
        /// </summary>
        void OnAllResLoadCompleted()
        {
            OnAllResLoadCompletedHierarchy(m_compRoot);
        }

        /// <summary>
        /// Pre-order walk: a node's load_end runs and its objects take its shown flag before its
        /// children are visited. Each node ends PREPARED.
        /// </summary>
        void OnAllResLoadCompletedHierarchy(SScanningComponentGeneric node)
        {
            if (node.m_luaScanneeGeneric != null && node.m_luaScanneeGeneric.load_end != null)
                node.m_luaScanneeGeneric.load_end();

            if (node.gameobj != null)
                node.gameobj.SetActive(node.shown);
            if (node.gameobj_model != null)
                node.gameobj_model.SetActive(node.shown);

            node.state = SScanningComponentGeneric.NODE_STATE.PREPARED;

            for (int i = 0; i < node.child_count; i++)
            {
                SScanningComponentNode nodeChild = node.GetChild(i);
                OnAllResLoadCompletedHierarchy((SScanningComponentGeneric)nodeChild);
            }
        }
        #endregion


    }
}

namespace Elvilor.Camera
{
    /// <summary>
    /// Single-target handler with one optional model loaded from an asset bundle and one optional
    /// Lua behaviour on this GameObject. It raises start, end and lose events to C# listeners and
    /// to the script as the target is found and lost.
    /// </summary>
    [LuaCallCSharp(GenFlag.No)]
    public class SScanningVuforiaLuaLocal : SScanningVuforiaBase, ITrackableEventHandler
    {
        private TrackableBehaviour mTrackableBehaviour;
        /// <summary>
        /// Holds the script source key, its LUA_Behaviour and the script functions bound in
        /// LuaCompleted. It is null when the target has no "lua" key.
        /// </summary>
        protected SScanningComponentLua m_compLua;
        /// <summary>
        /// Holds the model's bundle key, placement, loaded object and the show and loading flags.
        /// It is created when the target has a "res" key.
        /// </summary>
        protected SScanningComponentModel m_compModel;//方便单独操作某个部分

        #region Public Function
        public override void Initialize()
        {
            mTrackableBehaviour = GetComponent<TrackableBehaviour>();
            if (mTrackableBehaviour)
                mTrackableBehaviour.RegisterTrackableEventHandler(this);
        }

        /// <summary>
        /// Only the loaded model object is toggled. Hiding also calls the script's endscanning
        /// function, and an exception from it is logged rather than passed to the caller.
        /// </summary>
        public override void Show(bool bEnabled)
        {
            if(m_compModel != null && m_compModel.m_gameObjChild != null)
                m_compModel.m_gameObjChild.SetActive(bEnabled);

            if(bEnabled == false)
            {
                try
                {
                    if(m_luaEndScanning != null)
                    {
                        m_luaEndScanning();
                    }
                }
                catch (Exception ex)
                {
                    Debug.LogError(ex);
                }
            }
        }

        /// <summary>
        /// A "res" key creates a new model description. Without it, "assetbundle" and "itemname"
        /// only update a model left by an earlier parse. "size" and "pos" become the model's scale
        /// and offset, which are applied when the model object is made.
        /// </summary>
        public override void ParsingJson(JsonData jd)
        {
            base.ParsingJson(jd);

            /*********************************************************************************************
                Parsing the GameObject that created when target found
            *********************************************************************************************/
            // Parser "target" block
            if (jd.Contains("target"))
            {
                JsonData jdTarget = (JsonData)jd["target"];
                //if "res" is specified, load the model from the asset bundle; otherwise read the bundle and item names
                if (jdTarget.Contains("res"))
                {
                    m_compModel = new SScanningComponentModel();
                    m_compModel.m_AssetBundle = new Key_AssetBundle();
                    m_compModel.m_AssetBundle.Parser((string)jdTarget["res"]);
                }
                else if (m_compModel != null)
                {
                    if (jdTarget.Contains("assetbundle"))
                    {
                        m_compModel.m_strBundle = jdTarget["assetbundle"].ToString();
                    }
                    if (jdTarget.Contains("itemname"))
                    {
                        m_compModel.m_strItemName = jdTarget["itemname"].ToString();
                    }
                }

                if (m_compModel != null && jdTarget.Contains("size"))
                {
                    Key_Vector3.Parser(jdTarget["size"],out m_compModel.m_vScale);
                }

                if (m_compModel != null && jdTarget.Contains("pos"))
                {
                    Key_Vector3.Parser(jdTarget["pos"], out m_compModel.m_vPosOffset);
                }

                //Read the corresponding Lua script
                if (jdTarget.Contains("lua"))
                {
                    m_compLua = new SScanningComponentLua();
                    m_compLua.m_lua.completed = LuaCompleted;
                    m_compLua.m_lua.Parser(jdTarget["lua"]);
                    // A script file is queued for download with LuaCompleted(WWW) as its handler.
                    // Inline source runs as soon as the LUA_Behaviour below exists.
                    if(m_compLua.m_lua.isFile)
                        GeneralResourceLoader.Add(m_compLua.m_lua);

                    // The behaviour goes on this handler's own GameObject, not on the model.
                    m_compLua.m_luaBehaviour = gameObject.AddComponent<LUA_Behaviour>();
                    if (!m_compLua.m_lua.isFile) { LuaCompleted(m_compLua.m_lua.lua); }
                }
            }
        }
        #endregion

        #region Private Function
        /// <summary>
        /// A failed download is dropped without a log, leaving every script function unbound and
        /// the bundle hook unrun.
        /// </summary>
        private void LuaCompleted(WWW www)
        {
            if (www.error == null) { LuaCompleted(www.text); }
        }

        // The script's source: downloaded, or given inline in "lua".
        private void LuaCompleted(string strLua)
        {
            {
                // Runs the source with "scanning" set to this handler, then binds five named
                // script functions. endscanning and losescanning go to the fields read by
                // Show(false) and OnTargetLost; the other three go to the Lua component's start
                // and load hooks.
                m_compLua.m_luaBehaviour.Init(strLua, () =>
                {
                    //variableName, object
                    m_compLua.m_luaBehaviour.SetLuaValue("scanning", this);
                });
                //Lua function, EventHandler
                //Get the lua function, Determine if a value is null before getting it. Ex "if(_specified first value in Lua script_ != null)"
                m_compLua.m_luaBehaviour.SetLuaFun("startscanning", out m_compLua.m_evtLuaStartScanning);
                m_compLua.m_luaBehaviour.SetLuaFun("endscanning", out m_luaEndScanning);
                m_compLua.m_luaBehaviour.SetLuaFun("losescanning", out m_luaLoseScanning);
                m_compLua.m_luaBehaviour.SetLuaFun("startload", out m_compLua.m_evtLuaStartLoad);
                m_compLua.m_luaBehaviour.SetLuaFun("endload", out m_compLua.m_evtLuaEndLoad);

                // Lets the script's bundle hook run right after its functions are bound.
                OnLoadBundle();
            }
        }

        public void OnLoadBundle()
        {
            if (m_compLua.m_luaBehaviour == null)
                return;
            m_compLua.m_luaBehaviour.OnLoadBundle();
        }

        //识别物体的时候,启动Lua脚本
        private void OnTargetFound(SScanning currScanning)
        {
            // 扫描验证,不通过视为扫描没有找到,直接返回
            // JsonParsing中对m_compVerify进行赋值 SetCompVerifyLocal, SetCompVerifyServer
            if (m_compVerify != null)
            {
                // A true result drops the detection and nothing else happens.
                if (m_compVerify.OnTargetFound_PreQRVerifyCheck(currScanning))
                {
                    return;
                }
            }
            else
            {
                if (LUAManager.instance.OnGlobalRecognizing != null)
                    LUAManager.instance.OnGlobalRecognizing(currScanning);
            }

            //Determine whether to load remote or local bundle
            if (m_compModel != null && m_compLua != null)
            {
                // Marked shown first, so a model that finishes loading later is activated only if
                // the target has not been lost in between.
                m_compModel.m_bIsShow = true;
                if (m_compModel.m_gameObjChild == null)
                {
                    // 如果文件加载中, 不可加载其他文件, 避免产生竞争多个竞争线程
                    if (m_compModel.m_bIsLoading == false && m_compModel.m_AssetBundle != null)
                    {
                        // A bundle is queued only when none is in flight. Start-load events then
                        // go to the model, the script and the base listeners, in that order.
                        GeneralResourceLoader.Add(m_compModel.m_AssetBundle);

                        if (m_compModel.m_evtStartLoad != null)
                            m_compModel.m_evtStartLoad();
                        if(m_compLua.m_evtLuaStartLoad != null)
                            m_compLua.m_evtLuaStartLoad();

                        if (m_evtOnStartLoad != null)
                            m_evtOnStartLoad();

                        m_compModel.m_AssetBundle.progress = OnProgress;
                        m_compModel.m_AssetBundle.completed = (www) =>
                        {
                            if (www.error == null)
                            {
                                // The model object is parented to this handler and reset, then
                                // given the parsed offset and scale and activated according to
                                // m_bIsShow.
                                m_compModel.m_gameObjChild = SkyGameObjectCach.instance.CreateGameObject(www.bytes, www.url, m_compModel.m_AssetBundle.item);

                                m_compModel.m_gameObjChild.transform.SetParent(transform);
                                Key_Transform.SetDefault(m_compModel.m_gameObjChild.transform);
                                m_compModel.m_gameObjChild.transform.localPosition = m_compModel.m_vPosOffset;
                                m_compModel.m_gameObjChild.transform.localRotation = Quaternion.identity;
                                m_compModel.m_gameObjChild.transform.localScale = m_compModel.m_vScale;
                                m_compModel.m_gameObjChild.SetActive(m_compModel.m_bIsShow);

                                m_compModel.m_bIsLoading = false;

                                //修改bundle加载状态为false
                                if (m_evtOnEndLoad != null)
                                    m_evtOnEndLoad();
                                if (m_compModel.m_evtEndLoad != null)
                                    m_compModel.m_evtEndLoad();
                                if(m_compLua.m_evtLuaEndLoad != null)
                                    m_compLua.m_evtLuaEndLoad();


                                // Scanning activity is checked again because it may have changed
                                // while the bundle downloaded. If it is off, the model is hidden
                                // and marked not shown.
                                if (SScanningManagerBase.instance.GetScanningActivity())
                                {
                                    Show(true);

                                    if (m_evtOnStartScanning != null)
                                        m_evtOnStartScanning(this);
                                    if(m_compLua.m_evtLuaStartScanning != null)
                                        m_compLua.m_evtLuaStartScanning();
                                }
                                else
                                {
                                    if (m_compModel != null)
                                        m_compModel.m_bIsShow = false;
                                    Show(false);
                                }
                            }
                            else
                            {
                                // A failed download lets the next detection ask for the bundle again.
                                m_compModel.m_bIsLoading = false;
                            }
                        };

                    }
                    // The loading flag is set on every detection that has no model yet, and it is
                    // cleared when a load completes or fails.
                    m_compModel.m_bIsLoading = true; // 加载中
                }
                else//Already loaded, do not load again, directly open and execute start function
                {
                    // A model that is already loaded is shown at once, and the start-scanning
                    // events fire without another download.
                    Show(true);

                    if (m_evtOnStartScanning != null)
                        m_evtOnStartScanning(this);
                    if(m_compLua.m_evtLuaStartScanning != null)
                        m_compLua.m_evtLuaStartScanning();
                }
            }
            else
            {
                // Without both a model and a script, detection only raises the start-scanning
                // events.
                if (m_evtOnStartScanning != null)
                    m_evtOnStartScanning(this);

                if(m_compLua != null && m_compLua.m_evtLuaStartScanning != null)
                    m_compLua.m_evtLuaStartScanning();
            }



        }

        //When the scan is lost, execut Lua function again
        private void OnTargetLost(SScanning currScanning)
        {
            // Order of steps: the global hook, then clearing the shown flag so a load still in
            // flight stays hidden, then Show(false) with its endscanning call, the base
            // end-scanning event and the script's losescanning.
            if (LUAManager.instance.OnUnrecognize != null)
                LUAManager.instance.OnUnrecognize();

            if (m_compModel != null)
                m_compModel.m_bIsShow = false;

            Show(false);

            if (m_evtOnEndScanning != null)
                m_evtOnEndScanning(this);

            if(m_luaLoseScanning != null)
            {
                m_luaLoseScanning();
            }
        }

        /// <summary>
        /// Forwards the raw bundle progress for the single model to base listeners; no estimator is
        /// involved here.
        /// </summary>
        void OnProgress(float fProgress)
        {
            if (m_evtOnProgress != null)
                m_evtOnProgress(fProgress);
        }

        /// <summary>
        /// Same filtering as the generic handler: seen statuses count only while the scanning
        /// manager reports activity, and the UNKNOWN to NOT_FOUND step raises no loss.
        /// </summary>
        public void OnTrackableStateChanged(TrackableBehaviour.Status previousStatus, TrackableBehaviour.Status newStatus)
        {
            if (newStatus == TrackableBehaviour.Status.DETECTED ||
                newStatus == TrackableBehaviour.Status.TRACKED ||
                newStatus == TrackableBehaviour.Status.EXTENDED_TRACKED)
            {
                if (SScanningManagerBase.instance.GetScanningActivity())
                    OnTargetFound(this);
            }
            else
            {
                // Check Vuforia issue 不在场景中 但中场景中不显示
                if (previousStatus == TrackableBehaviour.Status.UNKNOWN &&
                    newStatus == TrackableBehaviour.Status.NOT_FOUND)
                {
                    return;
                }
                OnTargetLost(this);
            }
        }
        #endregion
    }
}
