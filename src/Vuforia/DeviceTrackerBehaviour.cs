/*
 * A concrete Vuforia device-tracker component that only adds an editor menu entry to its abstract
 * base.
 */
using UnityEngine;

namespace Vuforia
{
    [AddComponentMenu("Qualcomm Vuforia/Core/DeviceTrackerBehaviour")]
    public class DeviceTrackerBehaviour : DeviceTrackerAbstractBehaviour
    {

    }
}
