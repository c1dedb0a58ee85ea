using UnityEngine;
using DG.Tweening;
/// <summary>
/// Hides its GameObject 5 s after isTime is set, then resets the timer for the next use.
/// </summary>
public class RefreshObjectTime : MonoBehaviour {
	
	
	public bool isTime;
	float  ActiveTime = 5f;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if (isTime) {
			ActiveTime -= Time.deltaTime;
			if(ActiveTime <=0f)
			{
				isTime = false;
				gameObject.SetActive(false);
				ActiveTime =5f;
			}
		}
	}
	

}
