// Stand-in for Unity Standard Assets image effects (UnityStandardAssets.ImageEffects): Blur, a
// camera effect component; the stand-in keeps its settings and draws nothing.
using UnityEngine;

namespace UnityStandardAssets.ImageEffects
{
    [RequireComponent(typeof(Camera))]
    public class Blur : MonoBehaviour
    {
        /// <summary>Blur passes (more is blurrier).</summary>
        public int iterations = 3;

        /// <summary>Blur distance per pass.</summary>
        public float blurSpread = 0.6f;

        public Shader blurShader;
    }
}
