// Stand-in for the Vuforia AR library's script-level components that a Unity project gets with the
// package and the project's code uses but src lacks: DefaultTrackableEventHandler (shows or hides
// a target's content on found/lost) and DefaultInitializationErrorHandler (reports init errors).
using System;
using UnityEngine;

namespace Vuforia
{
    /// <summary>
    /// On its GameObject's trackable being found, enables the renderers and colliders below it and sends
    /// the GameObject the message "TargetFound"; on loss, disables them and sends "TargetLost"
    /// (no receiver needed). The messages are how the project's scanning component on the same object
    /// (SScanning.TargetFound/TargetLost) learns of it.
    /// </summary>
    public class DefaultTrackableEventHandler : MonoBehaviour, ITrackableEventHandler
    {
        protected TrackableBehaviour mTrackableBehaviour;

        // Registers as soon as the TrackableBehaviour is there (added with AddComponent on a target
        // object it is), else in Start.
        protected virtual void Awake() { Hook(); }
        protected virtual void Start() { Hook(); }

        protected virtual void OnDestroy()
        {
            if (mTrackableBehaviour != null) mTrackableBehaviour.UnregisterTrackableEventHandler(this);
        }

        void Hook()
        {
            if (mTrackableBehaviour != null) return;
            mTrackableBehaviour = GetComponent<TrackableBehaviour>();
            if (mTrackableBehaviour != null) mTrackableBehaviour.RegisterTrackableEventHandler(this);
        }

        public void OnTrackableStateChanged(TrackableBehaviour.Status previousStatus, TrackableBehaviour.Status newStatus)
        {
            if (newStatus == TrackableBehaviour.Status.DETECTED ||
                newStatus == TrackableBehaviour.Status.TRACKED ||
                newStatus == TrackableBehaviour.Status.EXTENDED_TRACKED)
            {
                OnTrackingFound();
            }
            else if (previousStatus == TrackableBehaviour.Status.TRACKED ||
                     previousStatus == TrackableBehaviour.Status.DETECTED ||
                     previousStatus == TrackableBehaviour.Status.EXTENDED_TRACKED)
            {
                OnTrackingLost();
            }
            else
            {
                // Never found before: keep the content hidden, tell nobody.
                SetContentEnabled(false);
            }
        }

        protected virtual void OnTrackingFound()
        {
            SetContentEnabled(true);
            Debug.Log("Trackable " + mTrackableBehaviour.TrackableName + " found");
            SendMessage("TargetFound", SendMessageOptions.DontRequireReceiver);
        }

        protected virtual void OnTrackingLost()
        {
            SetContentEnabled(false);
            Debug.Log("Trackable " + mTrackableBehaviour.TrackableName + " lost");
            SendMessage("TargetLost", SendMessageOptions.DontRequireReceiver);
        }

        void SetContentEnabled(bool on)
        {
            foreach (var r in GetComponentsInChildren<Renderer>(true)) r.enabled = on;
            foreach (var c in GetComponentsInChildren<Collider>(true)) c.enabled = on;
        }
    }

    /// <summary>Logs a Vuforia initialisation error (none happen on the stand-in).</summary>
    public class DefaultInitializationErrorHandler : MonoBehaviour
    {
        protected virtual void Awake()
        {
            VuforiaRuntime.Instance.RegisterVuforiaInitErrorCallback(OnVuforiaInitializationError);
        }

        protected virtual void OnDestroy()
        {
            VuforiaRuntime.Instance.UnregisterVuforiaInitErrorCallback(OnVuforiaInitializationError);
        }

        void OnVuforiaInitializationError(VuforiaUnity.InitError initError)
        {
            if (initError != VuforiaUnity.InitError.INIT_SUCCESS)
                Debug.LogError("Vuforia initialization failed: " + initError);
        }
    }
}
