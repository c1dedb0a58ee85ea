using DG.Tweening;
using UnityEngine;

public class FlyPhotoEventSlide : MonoBehaviour
{
    bool IsMoust;
    float MoustY;
    GameObject obj;
    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        // Any press, anywhere on screen, hides the upload hint.
        if (Input.GetMouseButtonDown(0))
        {
            UIMainPlanManager.Instance.UItishi.GetComponent<Uploadtheprompt>().OffUphint();
        }
    }
}
