/*
 * A concrete Vuforia video-background component whose static Instance finds the scene's instance
 * lazily and caches it.
 */
using UnityEngine;

namespace Vuforia
{

    [AddComponentMenu("Qualcomm Vuforia/VR/VideoBackgroundManager")]

    public class VideoBackgroundManager : VideoBackgroundManagerAbstractBehaviour
    {
        static VideoBackgroundManager mInstance = null;
        public static VideoBackgroundManager Instance
        {
            get
            {
                // Searches only while the cache is null or destroyed; it returns null when the
                // scene has none.
                if (mInstance == null)
                {
                    mInstance = FindObjectOfType<VideoBackgroundManager>();
                }

                return mInstance;
            }
        }
    }

}    //namespace Vuforia
