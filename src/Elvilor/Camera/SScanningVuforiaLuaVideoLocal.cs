/*
 * Shows a looping video over a Vuforia target, with a Lua script hooked into its lifecycle. It is
 * driven directly by the TrackableBehaviour on the same GameObject, which this class registers
 * with; tracker state changes are mapped to found and lost handling. ParsingJson fills one
 * SScanningComponentLuaVideo shared by all methods and starts the script inline or by download. On
 * first detection the class queues the "res" resource, builds the video child, plays from res.url
 * as given, and keeps the player's renderer off until the clip is prepared. The scanning manager's
 * activity flag then decides whether the new child is shown. Later detections only reshow and
 * replay it.
 */
using UnityEngine;
using LitJson;
using System.Collections;
using XLua;

namespace Elvilor.Camera
{
    [LuaCallCSharp(GenFlag.No)]
    public class SScanningVuforiaLuaVideoLocal : SScanningVuforiaBase, Vuforia.ITrackableEventHandler
    {

        /// <summary>
        /// Stays null when the GameObject has no TrackableBehaviour; then no registration happens
        /// and no tracker state changes reach this object.
        /// </summary>
        Vuforia.TrackableBehaviour m_TrackableBehaviour;

        /// <summary>
        /// Shared by every method. It is null unless ParsingJson saw a "target" block, and then the
        /// lost handler returns at once.
        /// </summary>
        protected SScanningComponentLuaVideo m_compLuaVideo;

        public SScanningVuforiaLuaVideoLocal()
        {
        }

        // 初始化监听事件
        public override void Initialize()
        {
            // Registering makes the tracker call OnTrackableStateChanged, which is the only place
            // here that calls the found and lost handlers.
            m_TrackableBehaviour = this.GetComponent<Vuforia.TrackableBehaviour>();
            if (m_TrackableBehaviour != null)
                m_TrackableBehaviour.RegisterTrackableEventHandler(this);
        }

        /// <summary>
        /// Must run before tracking events arrive, since the handlers read the component built
        /// here. Calling it again replaces the component and, with "lua", adds another
        /// LUA_Behaviour.
        /// </summary>
        public override void ParsingJson(JsonData jd)
        {
            base.ParsingJson(jd);

            // 解析动态对象(资源文件)
            if (jd.Contains("target"))
            {
                m_compLuaVideo = new SScanningComponentLuaVideo();
                JsonData jsonTarget = jd["target"];
                if (jsonTarget.Contains("res"))
                {
                    m_compLuaVideo.m_res = new Key_Img();
                    m_compLuaVideo.m_res.Parser(jsonTarget["res"]);
                }

                if (jsonTarget.Contains("lua"))
                {
                    // The completion callback is assigned before parsing and before a file is
                    // queued for download.
                    m_compLuaVideo.m_lua.completed = LuaCompleted;
                    m_compLuaVideo.m_lua.Parser(jsonTarget["lua"]);
                    if (m_compLuaVideo.m_lua.isFile)
                    {
                        GeneralResourceLoader.Add(m_compLuaVideo.m_lua);
                    }

                    // Added before the inline call, because LuaCompleted(string) dereferences this
                    // behaviour.
                    m_compLuaVideo.m_luaBehaviour = gameObject.AddComponent<LUA_Behaviour>();
                    if (!m_compLuaVideo.m_lua.isFile) { LuaCompleted(m_compLuaVideo.m_lua.lua); }
                }

                if (jsonTarget.Contains("size"))
                {
                    Vector2 vec2Size;
                    // Kept for later: when the child is built these replace its local scale on X
                    // and Z, e.g. (3, 2) gives localScale (3, prefab y, 2).
                    Key_Vector2.Parser(jsonTarget["size"], out vec2Size);
                    m_compLuaVideo.m_fMultiplierWidth = vec2Size.x;
                    m_compLuaVideo.m_fMultiplierHeight = vec2Size.y;
                }

                // 位置
                if (jsonTarget.Contains("pos"))
                {
                    Vector2 vec2Size;
                    // Used as X and Z offsets with Y fixed at 0: a parsed (0.5, -0.25) puts the
                    // child at local (0.5, 0, -0.25).
                    Key_Vector2.Parser(jsonTarget["pos"], out vec2Size);
                    m_compLuaVideo.m_fPosOffsetX = vec2Size.x;
                    m_compLuaVideo.m_fPosOffsetZ = vec2Size.y;
                }
            }
        }

        /// <summary>
        /// Safe to call before the child exists, since each part is toggled only if present. Hiding
        /// also calls Lua "endscanning", logging any script exception so later notifications in the
        /// lost handler still run.
        /// </summary>
        public override void Show(bool bEnabled)
        {
            if (m_compLuaVideo != null)
            {
                if (m_compLuaVideo.m_gameObjChild != null)
                {
                    m_compLuaVideo.m_gameObjChild.SetActive(bEnabled);
                }

                if (m_compLuaVideo.m_renderer != null)
                {

                    m_compLuaVideo.m_renderer.enabled = bEnabled;
                }

                if (m_compLuaVideo.m_collider != null)
                {
                    m_compLuaVideo.m_collider.enabled = bEnabled;
                }

                Debug.Log("LuaVideo " + (bEnabled ? "enabled" : "disabled") + " its renderer and collider");
            }

            if (!bEnabled)
            {
                try
                {
                    // 当目标丢失时回调
                    if (m_luaEndScanning != null)
                    {
                        m_luaEndScanning();
                    }
                }
                catch (System.Exception ex)
                {
                    Debug.LogError(ex.ToString());
                }
            }

        }

        // LUA文本下载完成
        void LuaCompleted(WWW www)
        {
            // A download error is logged and nothing else happens, so no Lua hooks are bound.
            if (www.error == null)
            {
                LuaCompleted(www.text);
            }
            else
            {
                Debug.LogError("ERROR：" + www.error);
            }
        }

        // The script's source: downloaded, or given inline in "lua".
        void LuaCompleted(string strLua)
        {
            {
                // The init callback exposes this object to Lua as the global "scanning".
                m_compLuaVideo.m_luaBehaviour.Init(strLua, () =>
                {
                    m_compLuaVideo.m_luaBehaviour.SetLuaValue("scanning", this); // 添加lua全局引用
                });

                // Binds each named script function into its delegate; callers test each delegate
                // for null before use.
                m_compLuaVideo.m_luaBehaviour.SetLuaFun("startscanning", out m_compLuaVideo.m_evtLuaStartScanning);
                m_compLuaVideo.m_luaBehaviour.SetLuaFun("endscanning", out m_luaEndScanning);
                m_compLuaVideo.m_luaBehaviour.SetLuaFun("losescanning", out m_compLuaVideo.m_evtLuaLoseScanning);
                m_compLuaVideo.m_luaBehaviour.SetLuaFun("startload", out m_compLuaVideo.m_evtLuaStartLoad);
                m_compLuaVideo.m_luaBehaviour.SetLuaFun("endload", out m_compLuaVideo.m_evtLuaEndLoad);
                m_compLuaVideo.m_luaBehaviour.SetLuaFun("VideoErrorEvent", out m_compLuaVideo.m_evtLuaVideoError);
                m_compLuaVideo.m_luaBehaviour.SetLuaFun("VideoReachEndEvent", out m_compLuaVideo.m_evtLuaVideoReachEnd);
                m_compLuaVideo.m_luaBehaviour.SetLuaFun("VideoReadyEvent", out m_compLuaVideo.m_evtLuaVideoReady);

                // Bundle loading is requested only once the script and its bindings are in place.
                OnLoadBundle();
            }

        }

        public void OnLoadBundle()
        {
            // Returns when no "lua" entry was parsed, because the behaviour is only added on that
            // path.
            if (m_compLuaVideo.m_luaBehaviour == null)
            {
                return;
            }

            m_compLuaVideo.m_luaBehaviour.OnLoadBundle();
        }

        /// <summary>
        /// Starts playback only when playOnAwake is true, which the first-detection setup sets on
        /// any player it configures.
        /// </summary>
        private void OnPlay()
        {
            if (m_compLuaVideo.m_videoPlayer != null)
            {
                if (m_compLuaVideo.m_videoPlayer.playOnAwake)
                {
                    m_compLuaVideo.m_videoPlayer.Play();
                }
            }
        }

        private void OnStop()
        {
            if (m_compLuaVideo.m_videoPlayer != null)
            {
                m_compLuaVideo.m_videoPlayer.Stop();
            }
        }

        /// <summary>
        /// If a verifier exists and its pre-check returns true, the event is dropped. The else
        /// pairs with the verifier test, so the global recognition hook fires only when there is no
        /// verifier.
        /// </summary>
        private void OnTargetFound(SScanning currScanning)
        {
            if (this.m_compVerify != null)
            {
                if (this.m_compVerify.OnTargetFound_PreQRVerifyCheck(currScanning))
                    return;
            }
            else
            if (LUAManager.instance.OnGlobalRecognizing != null)
                LUAManager.instance.OnGlobalRecognizing(currScanning);

            if (m_compLuaVideo != null)
            {
                m_compLuaVideo.m_bIsShow = true;
                // The child is created once, on the first detection that has a "res" entry. After
                // that, every detection takes the reshow branch. With no "res", only the show and
                // scanning notifications run.
                if (m_compLuaVideo.m_gameObjChild == null && m_compLuaVideo.m_res != null)
                {
                    if (!m_compLuaVideo.m_bIsLoading)
                    {
                        // The video resource is queued here, on first detection, rather than at
                        // parse time.
                        GeneralResourceLoader.Add(m_compLuaVideo.m_res);

                        if (m_compLuaVideo.m_evtLuaStartLoad != null)
                        {
                            m_compLuaVideo.m_evtLuaStartLoad();
                        }

                        if (m_evtOnStartLoad != null)
                        {
                            m_evtOnStartLoad();
                        }

                        m_compLuaVideo.m_res.progress = OnProgress;

                        m_compLuaVideo.m_gameObjChild = Instantiate(Resources.Load("VuforiaVideo")) as GameObject;
                        m_compLuaVideo.m_gameObjChild.transform.SetParent(this.transform);
                        // The offset is set directly as the local position; rotation is reset so
                        // the child is aligned with the target.
                        m_compLuaVideo.m_gameObjChild.transform.localPosition = new Vector3(m_compLuaVideo.m_fPosOffsetX, 0, m_compLuaVideo.m_fPosOffsetZ);
                        m_compLuaVideo.m_gameObjChild.transform.localRotation = Quaternion.identity;

                        Vector3 vec3Size = m_compLuaVideo.m_gameObjChild.transform.localScale;
                        vec3Size.x = m_compLuaVideo.m_fMultiplierWidth;
                        vec3Size.z = m_compLuaVideo.m_fMultiplierHeight;
                        m_compLuaVideo.m_gameObjChild.transform.localScale = vec3Size;

                        m_compLuaVideo.m_collider = m_compLuaVideo.m_gameObjChild.GetComponentInChildren<Collider>();
                        m_compLuaVideo.m_renderer = m_compLuaVideo.m_gameObjChild.GetComponentInChildren<Renderer>();

                        // The resource URL goes to the player exactly as parsed.
                        string strUrl = m_compLuaVideo.m_res.url;

                        m_compLuaVideo.m_audioSrc = m_compLuaVideo.m_gameObjChild.GetComponent<AudioSource>();
                        if (m_compLuaVideo.m_audioSrc == null)
                        {
                            m_compLuaVideo.m_audioSrc = m_compLuaVideo.m_gameObjChild.AddComponent<AudioSource>();
                        }

                        m_compLuaVideo.m_videoPlayer = m_compLuaVideo.m_gameObjChild.GetComponent<UnityEngine.Video.VideoPlayer>();
                        // Configuration needs both a player and an audio source. Audio track 0 is
                        // sent to the audio source and looping is enabled.
                        if (m_compLuaVideo.m_videoPlayer != null && m_compLuaVideo.m_audioSrc != null)
                        {
                            m_compLuaVideo.m_videoPlayer.audioOutputMode = UnityEngine.Video.VideoAudioOutputMode.AudioSource;
                            m_compLuaVideo.m_videoPlayer.isLooping = true;
                            m_compLuaVideo.m_videoPlayer.playOnAwake = true;
                            m_compLuaVideo.m_audioSrc.playOnAwake = true;

                            m_compLuaVideo.m_videoPlayer.url = strUrl;
                            m_compLuaVideo.m_videoPlayer.EnableAudioTrack(0, true);
                            m_compLuaVideo.m_videoPlayer.SetTargetAudioSource(0, m_compLuaVideo.m_audioSrc);

                            // The player object's renderer is switched off here and switched back
                            // on by the coroutine once the clip is prepared.
                            var renderer = m_compLuaVideo.m_videoPlayer.gameObject.GetComponent<Renderer>();
                            if(renderer != null)
                            { renderer.enabled = false; }

                            // prepare video player
                            m_compLuaVideo.m_videoPlayer.Prepare();

                            // and poll
                            Elvilor.Engine.ElviLorThread.Start(Coroutine_VideoPlayPrepared());

                        }

                        if (m_evtOnEndLoad != null)
                        {
                            m_evtOnEndLoad();
                        }

                        // Cleared before the Lua end-load hook; the assignment after this block
                        // leaves it true.
                        m_compLuaVideo.m_bIsLoading = false;

                        if (m_compLuaVideo.m_evtLuaEndLoad != null)
                        {
                            m_compLuaVideo.m_evtLuaEndLoad();
                        }

                        // Active state first follows m_bIsShow. Then the scanning manager decides.
                        // If scanning is active, the video is shown, played and the start
                        // notifications fire. Otherwise m_bIsShow is cleared and the player is
                        // stopped and hidden, which also runs Lua "endscanning". A later detection
                        // then reshows it through the else branch.
                        m_compLuaVideo.m_gameObjChild.SetActive(m_compLuaVideo.m_bIsShow);
                        if (SScanningManagerBase.instance.GetScanningActivity())
                        {
                            Show(true);

                            OnPlay();

                            if (m_evtOnStartScanning != null)
                            {
                                m_evtOnStartScanning(this);
                            }

                            if (m_compLuaVideo.m_evtLuaStartScanning != null)
                            {
                                m_compLuaVideo.m_evtLuaStartScanning();
                            }
                        }
                        else
                        {
                            m_compLuaVideo.m_bIsShow = false;
                            OnStop();
                            Show(false);
                        }
                    }
                    m_compLuaVideo.m_bIsLoading = true;
                }
                else
                {
                    // Reshow path: Play is called directly besides OnPlay, so playback resumes
                    // regardless of playOnAwake.
                    Show(true);
                    OnPlay();

                    if (m_compLuaVideo.m_videoPlayer != null)
                    {
                        m_compLuaVideo.m_videoPlayer.Play();
                    }

                    if (m_evtOnStartScanning != null)
                    {
                        m_evtOnStartScanning(this);
                    }

                    if (m_compLuaVideo.m_evtLuaStartScanning != null)
                    {
                        m_compLuaVideo.m_evtLuaStartScanning();
                    }
                }
            }
        }

        IEnumerator Coroutine_VideoPlayPrepared()
        {
            // wait until video prepared to display first frame
            while (!m_compLuaVideo.m_videoPlayer.isPrepared)
            {
                // Polls once per frame with no time limit; if preparation never completes, the
                // renderer stays off.
                yield return new WaitForEndOfFrame();
            }

            //now enable renderer and play video to avoid seeing a stucking frame
            var renderer = m_compLuaVideo.m_videoPlayer.gameObject.GetComponent<Renderer>();
            if (renderer != null)
            { renderer.enabled = true; }

            m_compLuaVideo.m_videoPlayer.Play();
        }

        /// <summary>
        /// When the component exists, the order is: global unrecognize hook, stop, hide (running
        /// Lua "endscanning"), the C# end listener, then Lua "losescanning".
        /// </summary>
        private void OnTargetLost(SScanning currScanning)
        {
            if (m_compLuaVideo == null)
            {
                return;
            }

            if (LUAManager.instance.OnUnrecognize != null)
                LUAManager.instance.OnUnrecognize();

            m_compLuaVideo.m_bIsShow = false;
            OnStop();
            Show(false);

            if (m_evtOnEndScanning != null)
            {
                m_evtOnEndScanning(this);
            }

            if (m_compLuaVideo.m_evtLuaLoseScanning != null)
            {
                m_compLuaVideo.m_evtLuaLoseScanning();
            }
        }

        // 进度改变
        private void OnProgress(float fProgress)
        {
            // Passes each progress value straight to the C# listener when one is set.
            if (m_evtOnProgress != null)
            {
                m_evtOnProgress(fProgress);
            }
        }

        // vuforia callback only (from tracker)
        public void OnTrackableStateChanged(
                                        Vuforia.TrackableBehaviour.Status previousStatus,
                                        Vuforia.TrackableBehaviour.Status newStatus)
        {
            // Any of DETECTED, TRACKED or EXTENDED_TRACKED counts as found, so each change among
            // them re-enters OnTargetFound and reshows and replays the video. Only NO_POSE to
            // NOT_FOUND is ignored. Every other transition, including a drop to NO_POSE, is
            // handled as lost.
            if (newStatus == Vuforia.TrackableBehaviour.Status.DETECTED ||
                newStatus == Vuforia.TrackableBehaviour.Status.TRACKED ||
                newStatus == Vuforia.TrackableBehaviour.Status.EXTENDED_TRACKED)
            {
                OnTargetFound(this);
            }
            else if (previousStatus == Vuforia.TrackableBehaviour.Status.NO_POSE &&
                     newStatus == Vuforia.TrackableBehaviour.Status.NOT_FOUND)
            {
                // no-effect transition
                return;
            }
            else
            {
                // Vuforia is starting, or tracking has been lost:
                // call OnTargetLost() to hide the augmentations
                OnTargetLost(this);
            }
        }

    } //scan lua video lec
}
