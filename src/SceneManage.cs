/*
 * Init builds two empty objects at the origin, one holding an ItemStoryManager and one holding a
 * SkyCameraManager. Only the camera manager is parented under this object. Start, Update and Awake
 * are empty.
 */
using UnityEngine;

public class SceneManage : MonoBehaviour
{
    public GameObject itemManager;
    public GameObject CameraManager;
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
    void Awake()
    {

    }
    public void Init()
    {
        itemManager = new GameObject();
        itemManager.AddComponent<ItemStoryManager>();
        itemManager.transform.position = Vector3.zero;

        CameraManager = new GameObject();
        CameraManager.AddComponent<SkyCameraManager>();
        CameraManager.transform.position = Vector3.zero;
        CameraManager.transform.parent = this.gameObject.transform;
    }
}
