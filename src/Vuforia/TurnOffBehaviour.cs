using UnityEngine;

namespace Vuforia
{
    public class TurnOffBehaviour : TurnOffAbstractBehaviour
    {
#region UNITY_MONOBEHAVIOUR_METHODS

        /// <summary>
        /// Awake is called when the script instance is being loaded.
        /// </summary>
        void Awake()
        {
            // The mesh is removed only when Vuforia runs, so this object never draws at runtime
            // but stays visible otherwise.
            if (VuforiaRuntimeUtilities.IsVuforiaEnabled())
            {
                MeshRenderer mesh = GetComponent<MeshRenderer>();
                MonoBehaviour.Destroy(mesh);

                MeshFilter filter = GetComponent<MeshFilter>();
                MonoBehaviour.Destroy(filter);
            }
        }

#endregion // UNITY_MONOBEHAVIOUR_METHODS
    }
}
