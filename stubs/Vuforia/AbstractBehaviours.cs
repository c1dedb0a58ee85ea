// Stand-in for the Vuforia AR library: the *AbstractBehaviour base components that the project's
// src/Vuforia/*.cs classes derive from, VuforiaAbstractBehaviour (licence key, video-background
// handlers, player implementation), IVideoBackgroundEventHandler, IUnityPlayer and its
// implementations, ComponentFactoryStarterBehaviour and WireframeBehaviour.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Vuforia
{
    /// <summary>Told when the video background's configuration changes (here: when the camera starts).</summary>
    public interface IVideoBackgroundEventHandler
    {
        void OnVideoBackgroundConfigChanged();
    }

    /// <summary>The platform layer under Vuforia; nothing is asked of it on the stand-in.</summary>
    public interface IUnityPlayer
    {
    }

    public class NullUnityPlayer : IUnityPlayer { }
    public class AndroidUnityPlayer : IUnityPlayer { }
    public class IOSUnityPlayer : IUnityPlayer { }
    public class PlayModeUnityPlayer : IUnityPlayer { }

    /// <summary>The AR camera's Vuforia component. Its Start initialises Vuforia (a no-op once done).</summary>
    public abstract class VuforiaAbstractBehaviour : MonoBehaviour
    {
        static readonly List<IVideoBackgroundEventHandler> s_VideoBgHandlers = new List<IVideoBackgroundEventHandler>();
        IUnityPlayer m_Player;

        protected void Start()
        {
            VuforiaRuntime.Instance.InitVuforia();
        }

        /// <summary>The key is accepted and not used: the stand-in makes and checks no licence.</summary>
        public void SetAppLicenseKey(string appLicenseKey)
        {
        }

        public void SetUnityPlayerImplementation(IUnityPlayer implementation)
        {
            m_Player = implementation;
        }

        public void RegisterVideoBgEventHandler(IVideoBackgroundEventHandler handler)
        {
            if (handler != null && !s_VideoBgHandlers.Contains(handler)) s_VideoBgHandlers.Add(handler);
        }

        internal static void NotifyVideoBackgroundChanged()
        {
            foreach (var h in s_VideoBgHandlers.ToArray())
            {
                var asObject = h as UnityEngine.Object;
                if ((object)asObject != null && asObject == null) { s_VideoBgHandlers.Remove(h); continue; }
                VuforiaDevice.SafeCall(h.OnVideoBackgroundConfigChanged);
            }
        }
    }

    public abstract class DeviceTrackerAbstractBehaviour : MonoBehaviour { }
    public abstract class DigitalEyewearAbstractBehaviour : MonoBehaviour { }

    public abstract class MaskOutAbstractBehaviour : MonoBehaviour
    {
        public Material maskMaterial;
    }

    public abstract class ReconstructionAbstractBehaviour : MonoBehaviour { }
    public abstract class ReconstructionFromTargetAbstractBehaviour : MonoBehaviour { }
    public abstract class SmartTerrainTrackerAbstractBehaviour : MonoBehaviour { }
    public abstract class TextRecoAbstractBehaviour : MonoBehaviour { }
    public abstract class TurnOffAbstractBehaviour : MonoBehaviour { }
    public abstract class UserDefinedTargetBuildingAbstractBehaviour : MonoBehaviour { }
    public abstract class VideoBackgroundAbstractBehaviour : MonoBehaviour { }
    public abstract class VideoBackgroundManagerAbstractBehaviour : MonoBehaviour { }
    public abstract class VideoTextureRendererAbstractBehaviour : MonoBehaviour { }
    public abstract class VirtualButtonAbstractBehaviour : MonoBehaviour { }
    public abstract class WebCamAbstractBehaviour : MonoBehaviour { }

    /// <summary>Added by VuforiaBehaviour.Awake; nothing to start on the stand-in.</summary>
    public class ComponentFactoryStarterBehaviour : MonoBehaviour { }

    /// <summary>Draws a target's wireframe in Vuforia; only its enabled flag is used.</summary>
    public class WireframeBehaviour : MonoBehaviour { }
}
