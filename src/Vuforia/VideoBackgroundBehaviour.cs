using UnityEngine;

namespace Vuforia
{
    /// <summary>
    /// This component needs to be defined on a GameObject that has a Camera component attached.
    /// </summary>
    [RequireComponent(typeof(Camera))]
    public class VideoBackgroundBehaviour : VideoBackgroundAbstractBehaviour
    {
    }
}
