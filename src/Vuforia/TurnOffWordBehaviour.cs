using UnityEngine;

namespace Vuforia
{
    public class TurnOffWordBehaviour : MonoBehaviour
    {
        /// <summary>
        /// Awake is called when the script instance is being loaded.
        /// </summary>
        void Awake()
        {
            if (VuforiaRuntimeUtilities.IsVuforiaEnabled())
            {
                MeshRenderer mesh = GetComponent<MeshRenderer>();
                MonoBehaviour.Destroy(mesh);

                // FindChild returns null when no child is named Text, hence the check before
                // destroying it.
                Transform textChild = transform.FindChild("Text");
                if (textChild != null)
                    MonoBehaviour.Destroy(textChild.gameObject);
            }
        }
    }
}
