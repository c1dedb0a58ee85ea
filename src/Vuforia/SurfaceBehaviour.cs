/*
 * Concrete surface component; all behaviour comes from SurfaceAbstractBehaviour.
 */
namespace Vuforia
{
    public class SurfaceBehaviour : SurfaceAbstractBehaviour
    {

    }
}
