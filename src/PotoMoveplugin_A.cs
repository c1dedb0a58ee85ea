/*
 * Init clones PathA from Resources, renames it and parents it to the scene camera with zero local
 * position and rotation, so the path follows the camera.
 */
using UnityEngine;

public class PotoMoveplugin_A : MonoBehaviour {
    public GameObject PathObj;
    public void Init() {
        PathObj = Instantiate(Resources.Load("Scene/PathA")) as GameObject;
        PathObj.transform.parent = SkySceneManager.Instance.Camera.transform;
        PathObj.name = "cccccccccccc";
        PathObj.transform.localPosition = Vector3.zero;
        PathObj.transform.localRotation = Quaternion.Euler(Vector3.zero);
    }
}
