/*
 * Shows a looping video on a plane over a recognized Vuforia target, with a Lua script hooked into
 * its lifecycle. ParsingJson reads the "target" block into one SScanningComponentLuaVideo that
 * every other method reads and writes. It also starts the script, either inline at once or after a
 * download, and LuaCompleted then binds the script's functions to delegates. Initialize subscribes
 * OnTargetFound and OnTargetLost to the base class's target events. The first found event with a
 * "res" entry builds the video child from the "VuforiaVideo" resource prefab and starts playback;
 * later found events only reshow and replay it, and lost events stop, hide and notify both C#
 * listeners and Lua.
 */
using UnityEngine;
using LitJson;
using System.Collections;
using XLua;

namespace Elvilor.Camera
{
    [LuaCallCSharp(GenFlag.No)]
    public class SScanningVuforiaLuaVideo : SScanningVuforiaBase
    {
        /// <summary>
        /// Holds everything for this target: parsed settings, the Lua behaviour and its bound
        /// functions, and the child object, player and audio source made on first detection. It
        /// stays null when the JSON has no "target". In that case the found handler does nothing
        /// past its verify and global-recognition step, and the lost handler returns at once.
        /// </summary>
        protected SScanningComponentLuaVideo    m_compLuaVideo;

        public SScanningVuforiaLuaVideo()
        {
        }

        // 初始化监听事件
        public override void Initialize()
        {
            this.AddListener_TargetFound(OnTargetFound);
            this.AddListener_TargetLost(OnTargetLost);
        }

        /// <summary>
        /// Must run before any target event, since both handlers read the component it creates. A
        /// second call replaces the component and, with a "lua" entry, adds another LUA_Behaviour.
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
                    // The callback is assigned before Parser and before the file is queued with
                    // GeneralResourceLoader.
                    m_compLuaVideo.m_lua.completed = LuaCompleted;
                    m_compLuaVideo.m_lua.Parser(jsonTarget["lua"]);
                    if (m_compLuaVideo.m_lua.isFile)
                    {
                        GeneralResourceLoader.Add(m_compLuaVideo.m_lua);
                    }

                    // LuaCompleted(string) dereferences m_luaBehaviour, so the inline case below
                    // can only run after this component exists.
                    m_compLuaVideo.m_luaBehaviour = gameObject.AddComponent<LUA_Behaviour>();
                    if (!m_compLuaVideo.m_lua.isFile) { LuaCompleted(m_compLuaVideo.m_lua.lua); }
                }

                if (jsonTarget.Contains("size"))
                {
                    Vector2 vec2Size;
                    // Stored, not applied yet: when the child is built, x and y replace its local
                    // scale on X and Z, so a parsed (2, 1.5) gives localScale (2, prefab y, 1.5).
                    Key_Vector2.Parser(jsonTarget["size"], out vec2Size);
                    m_compLuaVideo.m_fMultiplierWidth = vec2Size.x;
                    m_compLuaVideo.m_fMultiplierHeight = vec2Size.y;
                }

                // 位置
                if (jsonTarget.Contains("pos"))
                {
                    Vector2 vec2Size;
                    // The second component is used as a Z offset, and the child's Y stays 0, so a
                    // parsed (0.1, 0.2) later places the child at local (0.1, 0, 0.2).
                    Key_Vector2.Parser(jsonTarget["pos"], out vec2Size);
                    m_compLuaVideo.m_fPosOffsetX = vec2Size.x;
                    m_compLuaVideo.m_fPosOffsetZ = vec2Size.y;
                }
            }
        }

        /// <summary>
        /// Toggles only the parts that exist, so it does nothing to the child before the child is
        /// built. Hiding also runs the Lua "endscanning" function. Any exception the script throws
        /// is logged rather than rethrown, so the lost handler still reaches its remaining
        /// notifications.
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
            // On a failed download the error is only logged: the script is never initialized and
            // none of the Lua hooks get bound.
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
                // The callback publishes this object to the script as the global "scanning", so
                // Lua can reach this class's members.
                m_compLuaVideo.m_luaBehaviour.Init(strLua, () =>
                {
                    m_compLuaVideo.m_luaBehaviour.SetLuaValue("scanning", this); // 添加lua全局引用
                });

                // Each named Lua function is written into its delegate through out. Every call
                // site checks its delegate for null before invoking it.
                m_compLuaVideo.m_luaBehaviour.SetLuaFun("startscanning", out m_compLuaVideo.m_evtLuaStartScanning);
                m_compLuaVideo.m_luaBehaviour.SetLuaFun("endscanning", out m_luaEndScanning);
                m_compLuaVideo.m_luaBehaviour.SetLuaFun("losescanning", out m_compLuaVideo.m_evtLuaLoseScanning);
                m_compLuaVideo.m_luaBehaviour.SetLuaFun("startload", out m_compLuaVideo.m_evtLuaStartLoad);
                m_compLuaVideo.m_luaBehaviour.SetLuaFun("endload", out m_compLuaVideo.m_evtLuaEndLoad);
                m_compLuaVideo.m_luaBehaviour.SetLuaFun("VideoErrorEvent", out m_compLuaVideo.m_evtLuaVideoError);
                m_compLuaVideo.m_luaBehaviour.SetLuaFun("VideoReachEndEvent", out m_compLuaVideo.m_evtLuaVideoReachEnd);
                m_compLuaVideo.m_luaBehaviour.SetLuaFun("VideoReadyEvent", out m_compLuaVideo.m_evtLuaVideoReady);

                // The behaviour gets its bundle-load call only after the script is initialized and
                // its functions are bound.
                OnLoadBundle();
            }
        }

        public void OnLoadBundle()
        {
            // No-op when no "lua" entry was parsed, since only that path adds the behaviour.
            if (m_compLuaVideo.m_luaBehaviour == null)
            {
                return;
            }

            m_compLuaVideo.m_luaBehaviour.OnLoadBundle();
        }

        /// <summary>
        /// Plays only when playOnAwake is set; the setup in OnTargetFound turns it on for every
        /// player it configures.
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
        /// A configured verifier can veto the whole event by returning true. The else binds to the
        /// verifier test, so the global recognition hook runs only when no verifier exists.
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
                // The child is built once. The first detection with a "res" entry creates it, and
                // every later detection takes the else branch and only reshows it. Without "res"
                // no child is ever made, and only the show and scanning notifications fire.
                if (m_compLuaVideo.m_gameObjChild == null && m_compLuaVideo.m_res != null)
                {
                    if (!m_compLuaVideo.m_bIsLoading)
                    {
                        if (m_compLuaVideo.m_evtLuaStartLoad != null)
                        {
                            m_compLuaVideo.m_evtLuaStartLoad();
                        }

                        if (m_evtOnStartLoad != null)
                        {
                            m_evtOnStartLoad();
                        }

                        // Resource progress is routed through OnProgress to the C# progress
                        // listener.
                        m_compLuaVideo.m_res.progress = OnProgress;

                        {
                            // Position and rotation are reset after parenting, so the child starts
                            // at the target's origin before scale and offset are applied.
                            m_compLuaVideo.m_gameObjChild = Instantiate(Resources.Load("VuforiaVideo")) as GameObject;
                            m_compLuaVideo.m_gameObjChild.transform.SetParent(this.gameObject.transform);
                            m_compLuaVideo.m_gameObjChild.transform.localPosition = Vector3.zero;
                            m_compLuaVideo.m_gameObjChild.transform.localRotation = Quaternion.identity;

                            Vector3 vec3Size = m_compLuaVideo.m_gameObjChild.transform.localScale;
                            vec3Size.x = m_compLuaVideo.m_fMultiplierWidth;
                            vec3Size.z = m_compLuaVideo.m_fMultiplierHeight;
                            m_compLuaVideo.m_gameObjChild.transform.localScale = vec3Size;

                            m_compLuaVideo.m_gameObjChild.transform.localPosition = new Vector3(m_compLuaVideo.m_fPosOffsetX, 0, m_compLuaVideo.m_fPosOffsetZ);

                            m_compLuaVideo.m_collider = m_compLuaVideo.m_gameObjChild.GetComponentInChildren<Collider>();
                            m_compLuaVideo.m_renderer = m_compLuaVideo.m_gameObjChild.GetComponentInChildren<Renderer>();

                            string strUrl = FileCacheManager.BASE_URL + Elvilor.Engine.ResLoader.UrltoFile(m_compLuaVideo.m_res.url);

                            m_compLuaVideo.m_audioSrc = m_compLuaVideo.m_gameObjChild.GetComponent<AudioSource>();
                            if (m_compLuaVideo.m_audioSrc == null)
                            {
                                m_compLuaVideo.m_audioSrc = m_compLuaVideo.m_gameObjChild.AddComponent<AudioSource>();
                            }

                            m_compLuaVideo.m_videoPlayer = m_compLuaVideo.m_gameObjChild.GetComponent<UnityEngine.Video.VideoPlayer>();
                            // Setup needs both a player and an audio source. Track 0 is routed to
                            // the audio source and the clip loops. Prepare runs asynchronously,
                            // and the coroutine then starts playback.
                            if (m_compLuaVideo.m_videoPlayer != null && m_compLuaVideo.m_audioSrc != null)
                            {
                                m_compLuaVideo.m_videoPlayer.audioOutputMode = UnityEngine.Video.VideoAudioOutputMode.AudioSource;
                                m_compLuaVideo.m_videoPlayer.isLooping = true;
                                m_compLuaVideo.m_videoPlayer.playOnAwake = true;
                                m_compLuaVideo.m_audioSrc.playOnAwake = true;

                                m_compLuaVideo.m_videoPlayer.url = m_compLuaVideo.m_res.url;
                                m_compLuaVideo.m_videoPlayer.EnableAudioTrack(0, true);
                                m_compLuaVideo.m_videoPlayer.SetTargetAudioSource(0, m_compLuaVideo.m_audioSrc);

                                m_compLuaVideo.m_videoPlayer.Prepare();

                                Elvilor.Engine.ElviLorThread.Start(Coroutine_VideoPlayPrepared());
                            }

                            if (m_evtOnEndLoad != null)
                            {
                                m_evtOnEndLoad();
                            }

                            Show(true);

                            OnPlay();

                            // Reapplies m_bIsShow after Show(true) has activated the child.
                            m_compLuaVideo.m_gameObjChild.SetActive(m_compLuaVideo.m_bIsShow);

                            if (m_compLuaVideo.m_evtLuaEndLoad != null)
                            {
                                m_compLuaVideo.m_evtLuaEndLoad();
                            }
                        }

                        m_compLuaVideo.m_bIsLoading = false;

                        if (m_evtOnStartScanning != null)
                        {
                            m_evtOnStartScanning(this);
                        }

                        if (m_compLuaVideo.m_evtLuaStartScanning != null)
                        {
                            m_compLuaVideo.m_evtLuaStartScanning();
                        }
                    }
                    m_compLuaVideo.m_bIsLoading = true;
                }
                else
                {
                    // Reshow path: Play is called directly as well as through OnPlay, so playback
                    // resumes even if playOnAwake is off.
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

        /// <summary>
        /// At most one loop pass runs. If the player is already prepared, nothing happens.
        /// Otherwise it logs, waits one second and calls Play once, whether or not preparation has
        /// finished by then.
        /// </summary>
        IEnumerator Coroutine_VideoPlayPrepared()
        {
            while (!m_compLuaVideo.m_videoPlayer.isPrepared)
            {
                Debug.Log("Preparing Video");
                yield return new WaitForSeconds(1);
                m_compLuaVideo.m_videoPlayer.Play();
                break;
            }
        }

        /// <summary>
        /// When no "target" was parsed, this returns before the global unrecognize hook. Otherwise
        /// the order is: stop, hide (which runs Lua "endscanning"), the C# end listener, then Lua
        /// "losescanning".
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
            // Forwards each progress value unchanged, and only when a listener is set.
            if (m_evtOnProgress != null)
            {
                m_evtOnProgress(fProgress);
            }
        }

    } //scan lua video
}
