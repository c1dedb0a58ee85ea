/*
 * Tracks pressing on its object. Start registers listeners with EventTriggerListener, and pressing
 * sets Loading_stat to stop while releasing sets it to begin. Start also records the world
 * position of a direct child named Root; if several children have that name, the last one wins.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

class ScrollTrigger : MonoBehaviour
{
    // trigger stop, begin
    public Loading_status Loading_stat;
    public Vector3 RootPos;
	void Start () 
	{
	    Loading_stat = Loading_status.stop;
        Loading_stat = Loading_status.stop;
        EventTriggerListener.Get(this.gameObject).onDown += OnclickDown;
        EventTriggerListener.Get(this.gameObject).onUp += OnclickUp;

        foreach (Transform go in this.gameObject.transform)
        {
            if (go.name == "Root")
            {
                RootPos = go.transform.position;
            }
        }
     
	}


    void OnclickUp(GameObject go)
    {
      
        Loading_stat = Loading_status.begin;
    }
    void OnclickDown(GameObject go)
    {
      
        Loading_stat = Loading_status.stop;
    }
	

   
}
