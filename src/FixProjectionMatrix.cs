/*
 * Registers with Vuforia for video-background changes. On each change it zeroes every
 * projection-matrix entry whose absolute value is below 0.000001, for each camera found under the
 * Vuforia behaviour.
 */
using UnityEngine;

public class FixProjectionMatrix : MonoBehaviour, Vuforia.IVideoBackgroundEventHandler
{
    private Camera[] mCameras;
	// Use this for initialization
	void Start () {
        // The camera list is taken once at Start, so cameras added later are not adjusted.
        mCameras = Vuforia.VuforiaBehaviour.Instance.GetComponentsInChildren<Camera>();
        Vuforia.VuforiaBehaviour.Instance.RegisterVideoBgEventHandler(this);
	}
	
	// Update is called once per frame
	void Update () {

	}

    public void OnVideoBackgroundConfigChanged()
    {
        foreach (var cam in mCameras)
        {
            // Matrix4x4 is a struct, so the edited copy must be assigned back to the camera.
            var proj = cam.projectionMatrix;
            for (int k = 0; k < 16; ++k)
            {
                if (System.Math.Abs(proj[k]) < 0.000001)
                    proj[k] = 0f;
            }
            cam.projectionMatrix = proj;
        }
    }
}
