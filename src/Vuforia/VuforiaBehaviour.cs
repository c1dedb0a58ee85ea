/*
 * Concrete Vuforia singleton behaviour that, on Awake, picks a player implementation for the
 * running platform, hands it to the base class, and adds a ComponentFactoryStarterBehaviour to its
 * own GameObject; Instance finds the scene object lazily.
 */
using System;
using UnityEngine;

namespace Vuforia
{
    /// <summary>
    /// This singleton behaviour is used as a realisation of the base VuforiaAbstractBehaviour
    /// class for communciation with Vuforia
    /// </summary>
    public class VuforiaBehaviour : VuforiaAbstractBehaviour
    {
        static private VuforiaBehaviour mVuforiaBehaviour = null;

        protected void Awake()
        {
            // Set unity player implementation depending on runtime platform
            IUnityPlayer playerImpl = new NullUnityPlayer();

            RuntimePlatform rt = Application.platform;
            // Android and iOS each get their own player; otherwise PlayModeUnityPlayer is used
            // when IsPlayMode is true, and any other case keeps NullUnityPlayer.
            if (rt == RuntimePlatform.Android)
            {
                playerImpl = new AndroidUnityPlayer();
            }
            else if (rt == RuntimePlatform.IPhonePlayer)
            {
                playerImpl = new IOSUnityPlayer();
            }
            else if (VuforiaRuntimeUtilities.IsPlayMode())
            {
                playerImpl = new PlayModeUnityPlayer();
            }

            SetUnityPlayerImplementation(playerImpl);

            GameObject go = this.gameObject;
            go.AddComponent<ComponentFactoryStarterBehaviour>();
        }

        static public VuforiaBehaviour Instance
        {
            get
            {
                // The scene search runs only while nothing is cached, so with no such object in
                // the scene every access searches again and returns null.
                if (mVuforiaBehaviour == null)
                {
                    mVuforiaBehaviour = (VuforiaBehaviour)UnityEngine.Object.FindObjectOfType(typeof(VuforiaBehaviour));
                }

                return mVuforiaBehaviour;
            }
        }
    }
}
