// Stand-in for the Vuforia AR library's script-level component that a Unity project gets with the
// package and the project's code uses but src lacks: DefaultInitializationErrorHandler (reports init
// errors).
using System;
using UnityEngine;

namespace Vuforia
{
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
