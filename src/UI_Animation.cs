/*
 * Slides its object left along x. While IsAniam is true, each frame sets local x to UpDateTime,
 * and the flag clears once x falls below 1.
 */
using UnityEngine;

public class UI_Animation : MonoBehaviour {
    public bool IsAniam = false;
    float y;
    public float speed = 120;
    public  float UpDateTime =1080;
    void Start () 
	{

    }
    void Update()
    {
        // The drop of speed per frame is not scaled by time and happens even while IsAniam is
        // false, so a later start begins from a lower x.
        UpDateTime = UpDateTime - speed;
        if(IsAniam)
        {
            if (this.gameObject.transform.localPosition.x < 1)
            {
                IsAniam = false;
                return;
            }
            this.gameObject.transform.localPosition = new Vector3(UpDateTime, 0, 0);
        }
       
    }

}
