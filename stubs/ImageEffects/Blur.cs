// Stand-in for Unity Standard Assets image effects (UnityStandardAssets.ImageEffects): Blur, a
// camera effect component; the stand-in keeps its settings and draws nothing.
using UnityEngine;

namespace UnityStandardAssets.ImageEffects
{
    [RequireComponent(typeof(Camera))]
    public class Blur : MonoBehaviour
    {
    }
}
