// Stand-in for the Vuforia AR library: cloud recognition — CloudRecoAbstractBehaviour /
// CloudRecoBehaviour, ICloudRecoEventHandler and TargetFinder (with TargetSearchResult).
// No service is asked: the host reports a recognised target through
// VuforiaDevice.ReportCloudResult, and the access keys are kept but never checked.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Vuforia
{
    /// <summary>
    /// Vuforia's interface also declares OnInitError and OnUpdateError, which this one lacks; here
    /// initialisation and updates never fail, so no handler is told of an error.
    /// </summary>
    public interface ICloudRecoEventHandler
    {
        void OnInitialized();
        void OnStateChanged(bool scanning);
        void OnNewSearchResult(TargetFinder.TargetSearchResult targetSearchResult);
    }

    /// <summary>Finds targets in the cloud (here: the host's reports) and turns a result into a tracked target.</summary>
    public class TargetFinder
    {
        public enum InitState
        {
            INIT_DEFAULT = 0,
            INIT_RUNNING = 1,
            INIT_SUCCESS = 2,
            INIT_ERROR_NO_NETWORK_CONNECTION = -1,
            INIT_ERROR_SERVICE_NOT_AVAILABLE = -2
        }

        public enum UpdateState
        {
            UPDATE_NO_MATCH = 0,
            UPDATE_NO_REQUEST = 1,
            UPDATE_RESULTS_AVAILABLE = 2,
            UPDATE_ERROR_AUTHORIZATION_FAILED = -1,
            UPDATE_ERROR_PROJECT_SUSPENDED = -2,
            UPDATE_ERROR_NO_NETWORK_CONNECTION = -3,
            UPDATE_ERROR_SERVICE_NOT_AVAILABLE = -4,
            UPDATE_ERROR_BAD_FRAME_QUALITY = -5,
            UPDATE_ERROR_UPDATE_SDK = -6,
            UPDATE_ERROR_TIMESTAMP_OUT_OF_RANGE = -7,
            UPDATE_ERROR_REQUEST_TIMEOUT = -8
        }

        public struct TargetSearchResult
        {
            public string TargetName;
            public string UniqueTargetId;
            public float TargetSize;
            public string MetaData;
            public byte TrackingRating;
        }

        InitState m_InitState = InitState.INIT_DEFAULT;
        bool m_Requesting;
        readonly List<DeviceTrackable> m_Targets = new List<DeviceTrackable>();

        internal TargetFinder() { }

        /// <summary>Keys are not checked: initialisation succeeds at once.</summary>
        public bool StartInit(string userAuth, string secretAuth)
        {
            m_InitState = InitState.INIT_SUCCESS;
            return true;
        }

        public bool StartRecognition()
        {
            m_Requesting = true;
            return true;
        }

        public bool Stop()
        {
            m_Requesting = false;
            return true;
        }

        /// <summary>Tracks a result: gives the GameObject (or a new one named after the target) an ImageTargetBehaviour for it.</summary>
        public ImageTargetAbstractBehaviour EnableTracking(TargetSearchResult result, GameObject gameObject)
        {
            var target = new DeviceTrackable(result.TargetName, null, result.MetaData);
            m_Targets.Add(target);
            return VuforiaDevice.CreateTargetObject(target, gameObject);
        }

        public ImageTargetAbstractBehaviour EnableTracking(TargetSearchResult result, string gameObjectName)
        {
            return EnableTracking(result, new GameObject(gameObjectName));
        }

        /// <summary>Stops tracking every cloud target; with destroyGameObjects their GameObjects are destroyed.</summary>
        public void ClearTrackables(bool destroyGameObjects = true)
        {
            foreach (var t in m_Targets)
                foreach (var tb in VuforiaDevice.BehavioursFor(t))
                {
                    VuforiaDevice.Forget(tb);
                    if (destroyGameObjects) UnityEngine.Object.Destroy(tb.gameObject);
                }
            m_Targets.Clear();
        }
    }

    /// <summary>The cloud-recognition component: starts the TargetFinder once Vuforia runs and tells its handlers.</summary>
    public abstract class CloudRecoAbstractBehaviour : MonoBehaviour
    {
        static readonly List<CloudRecoAbstractBehaviour> s_Live = new List<CloudRecoAbstractBehaviour>();

        public string AccessKey = "";
        public string SecretKey = "";

        readonly List<ICloudRecoEventHandler> m_Handlers = new List<ICloudRecoEventHandler>();
        bool m_Enabled = true;
        bool m_Initialized;

        /// <summary>Recognition on or off; handlers get OnStateChanged when it changes after initialisation.</summary>
        public bool CloudRecoEnabled
        {
            get { return m_Enabled; }
            set
            {
                if (m_Enabled == value) return;
                m_Enabled = value;
                if (!m_Initialized) return;
                var finder = Finder();
                if (finder != null) { if (value) finder.StartRecognition(); else finder.Stop(); }
                foreach (var h in m_Handlers.ToArray()) VuforiaDevice.SafeCall(() => h.OnStateChanged(value));
            }
        }

        public void RegisterEventHandler(ICloudRecoEventHandler handler)
        {
            if (handler == null || m_Handlers.Contains(handler)) return;
            m_Handlers.Add(handler);
            if (m_Initialized) VuforiaDevice.SafeCall(handler.OnInitialized);
        }

        protected void Start()
        {
            if (!s_Live.Contains(this)) s_Live.Add(this);
            VuforiaARController.Instance.RegisterVuforiaStartedCallback(StartCloudReco);
        }

        protected void OnDestroy()
        {
            s_Live.Remove(this);
            VuforiaARController.Instance.UnregisterVuforiaStartedCallback(StartCloudReco);
        }

        void StartCloudReco()
        {
            if (m_Initialized || this == null) return;
            var finder = Finder();
            if (finder == null) return;
            finder.StartInit(AccessKey, SecretKey);
            m_Initialized = true;
            foreach (var h in m_Handlers.ToArray()) VuforiaDevice.SafeCall(h.OnInitialized);
            if (m_Enabled)
            {
                finder.StartRecognition();
                foreach (var h in m_Handlers.ToArray()) VuforiaDevice.SafeCall(() => h.OnStateChanged(true));
            }
        }

        static TargetFinder Finder()
        {
            var tracker = TrackerManager.Instance.GetTracker<ObjectTracker>();
            return tracker == null ? null : tracker.TargetFinder;
        }

        internal static bool DeliverResult(string targetName, string metadata)
        {
            // Size and rating are fixed at 1 and 5, and UniqueTargetId repeats the name, whereas
            // Vuforia fills these from the matched cloud database entry.
            var result = new TargetFinder.TargetSearchResult
            {
                TargetName = targetName,
                UniqueTargetId = targetName,
                TargetSize = 1f,
                MetaData = metadata,
                TrackingRating = 5
            };
            bool delivered = false;
            s_Live.RemoveAll(c => c == null);
            foreach (var c in s_Live.ToArray())
            {
                if (!c.m_Initialized || !c.m_Enabled || !c.isActiveAndEnabled) continue;
                foreach (var h in c.m_Handlers.ToArray())
                {
                    VuforiaDevice.SafeCall(() => h.OnNewSearchResult(result));
                    delivered = true;
                }
            }
            if (!delivered)
                Debug.LogWarning("VuforiaDevice: no running cloud recognition took the result '" + targetName + "'");
            return delivered;
        }
    }

    public class CloudRecoBehaviour : CloudRecoAbstractBehaviour
    {
    }
}
