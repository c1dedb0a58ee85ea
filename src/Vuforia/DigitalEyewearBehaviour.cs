/*
 * A concrete Vuforia eyewear component with a static accessor that finds the scene's instance on
 * first use and caches it.
 */
using UnityEngine;

namespace Vuforia
{

    [AddComponentMenu("Qualcomm Vuforia/VR/DigitalEyewearBehaviour")]

    public class DigitalEyewearBehaviour : DigitalEyewearAbstractBehaviour
    {
        static DigitalEyewearBehaviour mDigitalEyewearBehaviour = null;
        public static DigitalEyewearBehaviour Instance
        {
            get
            {
                // A destroyed component compares equal to null in Unity, so the next access
                // searches again; the result is null if no instance exists.
                if (mDigitalEyewearBehaviour == null)
                {
                    mDigitalEyewearBehaviour = FindObjectOfType<DigitalEyewearBehaviour>();
                }

                return mDigitalEyewearBehaviour;
            }
        }
    }

}    //namespace Vuforia
