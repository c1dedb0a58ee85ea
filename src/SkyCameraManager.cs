/*
 * creationARcamera creates the AR camera through SkyCamera, adds gyro control, puts the camera at
 * the origin and sets autofocus. Start adds a SkyCameraInit. CameraAR stays null until
 * creationARcamera runs.
 */
using UnityEngine;
using System.Runtime.CompilerServices;
using EvteTia;

public class SkyCameraManager : MonoBehaviour {


	private GameObject camera;

	void Start () {
 		gameObject.AddComponent<SkyCameraInit>();
	}

	public GameObject CameraAR
	{
		get {return camera;}
	}
	public void creationARcamera()
	{
		camera  = SkyCamera.CreateCamera();
        camera.AddComponent<SkyGyroController>();
         camera.transform.position = Vector3.zero;
        SkyCamera.setFocusAutoMode();
	}

}
