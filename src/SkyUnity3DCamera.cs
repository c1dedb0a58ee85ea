/*
 * Shows the first webcam's live image on a child quad named "Background" placed in front of this
 * object's Camera. Awake opens the camera, rebuilds the quad mesh and sizes it to the view; Start
 * and Stop then resume or pause the feed, and do nothing when no camera was found.
 */
using UnityEngine;

public class SkyUnity3DCamera : MonoBehaviour
{
	
	public enum CameraDirection
	{
		FRONT,
		BACK
	};
	
	private string deviceName;
	
	private WebCamTexture wct;
	
	private SkyUnity3DCameraError error;
	
	private GameObject background;
	
	private Camera camera;
	
	private void InitCamera (CameraDirection dir, SkyUnity3DCameraError error = null)
	{
		this.error = error;
		WebCamDevice[] devices = WebCamTexture.devices;
		// With no devices, wct stays null, so Awake skips the texture setup.
		if (devices.Length <= 0) {
			MSDebug.LogError ("没有获取到设备摄像头！");
			if (error != null) {
				error.createError ();
			}
			return;
		}
		deviceName = devices [0].name;
		wct = new WebCamTexture (deviceName);
		wct.Play ();
		
	}
	
	
	private void Awake ()
	{
		InitCamera (CameraDirection.FRONT);
		background = transform.FindChild ("Background").gameObject;
		camera = this.gameObject.GetComponent<Camera> ();
		if (camera == null || background == null) {
			MSDebug.LogError ("unity3D 相机预设体不正确");
		}
			
		MeshRenderer meshRenderer = background.GetComponent<MeshRenderer> ();
		MeshFilter meshFilter = background.GetComponent<MeshFilter> ();
		Mesh mesh = meshFilter.mesh;
		Vector3[] vertices = new Vector3[4];
		int polygonCount = 2;
		int[] triangles = new int[polygonCount * 3];
		Vector2[] uv = new Vector2[4];
			
		// A unit quad centred on the origin, made of triangles (0,1,2) and (3,2,1), with UVs
		// matching its corners.
		vertices [0] = new Vector3 (-0.5f, -0.5f, 0);
		vertices [1] = new Vector3 (-0.5f, 0.5f, 0);
		vertices [2] = new Vector3 (0.5f, -0.5f, 0);
		vertices [3] = new Vector3 (0.5f, 0.5f, 0);
		triangles [0] = 0;
		triangles [1] = 1;
		triangles [2] = 2;
		triangles [3] = 3;
		triangles [4] = 2;
		triangles [5] = 1;
		uv [0] = new Vector2 (0, 0);
		uv [1] = new Vector2 (0, 1);
		uv [2] = new Vector2 (1, 0);
		uv [3] = new Vector2 (1, 1);
		mesh.vertices = vertices;
		mesh.triangles = triangles;
		mesh.uv = uv;
		if (wct != null) {
			// Height that fills the vertical field of view at distance 3000: 2·3000·tan(fov/2), so
			// 60° gives about 3464. The quad is then turned -90° about z, so its x extent, scaleY,
			// runs vertically.
			float scaleY = (float)System.Math.Tan (System.Math.PI / 180 * camera.fieldOfView / 2) * 3000 * 2;
			background.transform.localScale = new Vector3 (scaleY, scaleY * wct.height / wct.width, scaleY);
			background.transform.localPosition = new Vector3 (0, 0, 3000);
			background.transform.localRotation = Quaternion.EulerAngles (0, 0, -1.5707964f);
			meshRenderer.material.mainTexture = wct;
		}
	}

	public void Start ()
	{
		if (wct != null) {
			wct.Play ();
		}

	}
	
	public void Stop ()
	{
		if (wct != null) {
			wct.Stop ();
		}

	}

}
