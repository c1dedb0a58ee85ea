/*
 * When Vuforia is enabled, fills every material slot of this object's renderer with maskMaterial
 * at start.
 */
namespace Vuforia
{
    public class MaskOutBehaviour : MaskOutAbstractBehaviour
    {
        // Called at start: replace materials of this object
        void Start()
        {
            if (VuforiaRuntimeUtilities.IsVuforiaEnabled())
            {
                var mr = GetComponent<UnityEngine.Renderer>();
                var count = mr.materials.Length;
                // A single slot is set directly; several slots get a new array of the same length,
                // because assigning sharedMaterials replaces the whole array.
                if (count == 1)
                {
                    mr.sharedMaterial = maskMaterial;
                }
                else
                {
                    var materials = new UnityEngine.Material[count];
                    for (int i = 0; i < count; i++)
                    {
                        materials[i] = maskMaterial;
                    }
                    mr.sharedMaterials = materials;
                }
            }
        }
    }
}
