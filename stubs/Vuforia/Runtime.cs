// Stand-in for the Vuforia AR library: its runtime and life cycle — VuforiaRuntime (InitVuforia),
// VuforiaUnity (init errors, storage types), VuforiaARController (initialised/started/pause
// callbacks), VuforiaRenderer (recommended frame rate) and VuforiaRuntimeUtilities.
// No licence key is made or checked here: initialisation always succeeds.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Vuforia
{
    public static class VuforiaUnity
    {
        public enum InitError
        {
            INIT_SUCCESS = 0,
            INIT_ERROR = -1,
            INIT_DEVICE_NOT_SUPPORTED = -2,
            INIT_NO_CAMERA_ACCESS = -3,
            INIT_LICENSE_ERROR_MISSING_KEY = -4,
            INIT_LICENSE_ERROR_INVALID_KEY = -5,
            INIT_LICENSE_ERROR_NO_NETWORK_PERMANENT = -6,
            INIT_LICENSE_ERROR_NO_NETWORK_TRANSIENT = -7,
            INIT_LICENSE_ERROR_CANCELED_KEY = -8,
            INIT_LICENSE_ERROR_PRODUCT_TYPE_MISMATCH = -9,
            INIT_EXTERNAL_DEVICE_NOT_DETECTED = -10
        }

        /// <summary>Where a data set path points: the app's storage, its bundled resources, or an absolute path.</summary>
        public enum StorageType
        {
            STORAGE_APP,
            STORAGE_APPRESOURCE,
            STORAGE_ABSOLUTE
        }
    }

    /// <summary>Starts and stops the library. InitVuforia also starts the camera and the ObjectTracker,
    /// as the AR camera of a scene would.</summary>
    public class VuforiaRuntime
    {
        public enum InitState { NOT_INITIALIZED, INITIALIZING, INITIALIZED }

        static VuforiaRuntime s_Instance;
        public static VuforiaRuntime Instance { get { return s_Instance ?? (s_Instance = new VuforiaRuntime()); } }

        InitState m_State = InitState.NOT_INITIALIZED;
        readonly List<Action<VuforiaUnity.InitError>> m_ErrorCallbacks = new List<Action<VuforiaUnity.InitError>>();

        VuforiaRuntime() { }

        /// <summary>Initialises at once (no-op when already done), then starts the camera and the
        /// ObjectTracker; the initialised and started callbacks run now.</summary>
        public void InitVuforia()
        {
            if (m_State != InitState.NOT_INITIALIZED) return;
            m_State = InitState.INITIALIZING;
            m_State = InitState.INITIALIZED;
            Debug.Log("Vuforia stand-in initialised");
            VuforiaARController.Instance.NotifyInitialized();

            CameraDevice.Instance.Init(CameraDevice.CameraDirection.CAMERA_DEFAULT);
            CameraDevice.Instance.Start();
            var tracker = TrackerManager.Instance.GetTracker<ObjectTracker>();
            if (tracker != null) tracker.Start();
            VuforiaARController.Instance.NotifyStarted();
        }

        /// <summary>Init errors never happen on the stand-in; the callback is only kept.</summary>
        public void RegisterVuforiaInitErrorCallback(Action<VuforiaUnity.InitError> callback)
        {
            if (callback != null) m_ErrorCallbacks.Add(callback);
        }

        public void UnregisterVuforiaInitErrorCallback(Action<VuforiaUnity.InitError> callback)
        {
            m_ErrorCallbacks.Remove(callback);
        }
    }

    /// <summary>Life-cycle callbacks. One registered after the event has happened runs at once.</summary>
    public class VuforiaARController
    {
        static VuforiaARController s_Instance;
        public static VuforiaARController Instance { get { return s_Instance ?? (s_Instance = new VuforiaARController()); } }

        readonly List<Action> m_Initialized = new List<Action>();
        readonly List<Action> m_Started = new List<Action>();
        readonly List<Action<bool>> m_Pause = new List<Action<bool>>();
        bool m_HasInitialized, m_HasStarted;

        VuforiaARController() { }

        public void RegisterVuforiaInitializedCallback(Action callback)
        {
            if (callback == null) return;
            m_Initialized.Add(callback);
            if (m_HasInitialized) VuforiaDevice.SafeCall(callback);
        }

        public void RegisterVuforiaStartedCallback(Action callback)
        {
            if (callback == null) return;
            m_Started.Add(callback);
            if (m_HasStarted) VuforiaDevice.SafeCall(callback);
        }

        public void UnregisterVuforiaStartedCallback(Action callback) { m_Started.Remove(callback); }

        public void RegisterOnPauseCallback(Action<bool> callback)
        {
            if (callback != null) m_Pause.Add(callback);
        }

        internal void NotifyInitialized()
        {
            m_HasInitialized = true;
            foreach (var cb in m_Initialized.ToArray()) VuforiaDevice.SafeCall(cb);
        }

        internal void NotifyStarted()
        {
            m_HasStarted = true;
            foreach (var cb in m_Started.ToArray()) VuforiaDevice.SafeCall(cb);
        }
    }

    /// <summary>Video-background rendering: only the frame-rate advice is used.</summary>
    public class VuforiaRenderer
    {
        public enum FpsHint { NONE, NO_VIDEOBACKGROUND, POWER_EFFICIENCY, FAST }

        static readonly VuforiaRenderer s_Instance = new VuforiaRenderer();
        public static VuforiaRenderer Instance { get { return s_Instance; } }

        VuforiaRenderer() { }

        public int GetRecommendedFps(FpsHint hint)
        {
            return hint == FpsHint.POWER_EFFICIENCY ? 30 : 60;
        }
    }

    public static class VuforiaRuntimeUtilities
    {
        /// <summary>Vuforia runs in this program.</summary>
        public static bool IsVuforiaEnabled() { return true; }

        /// <summary>False: this is a player, not the Unity editor's play mode.</summary>
        public static bool IsPlayMode() { return false; }
    }
}
