using System;
using UnityEngine;
using UnityEngine.Video;

namespace Elvilor.Camera
{
    /// <summary>
    /// The video part of a target: the video and its Lua script, the video object laid on the
    /// target (size and offset on the target plane), its player, and the script's hooks.
    /// </summary>
    public class SScanningComponentLuaVideo
    {
        public Key_Img m_res = null;
        public Key_Lua m_lua = new Key_Lua();
        public LUA_Behaviour m_luaBehaviour = null;

        public float m_fMultiplierWidth = 1.0f;
        public float m_fMultiplierHeight = 1.0f;
        public float m_fPosOffsetX = 0.0f;
        public float m_fPosOffsetZ = 0.0f;

        public bool m_bIsShow = false;
        public bool m_bIsLoading = false;

        public GameObject m_gameObjChild = null;
        public Renderer m_renderer = null;
        public Collider m_collider = null;
        public AudioSource m_audioSrc = null;
        public VideoPlayer m_videoPlayer = null;

        public Action m_evtLuaStartScanning = null;
        public Action m_evtLuaLoseScanning = null;
        public Action m_evtLuaStartLoad = null;
        public Action m_evtLuaEndLoad = null;
        public Action m_evtLuaVideoError = null;
        public Action m_evtLuaVideoReachEnd = null;
        public Action m_evtLuaVideoReady = null;
    }
}
