/*
 * Handles one photo item's camera visibility. It records whether any camera drew the object since
 * the last Update, and it turns the item's yaw when the item enters or leaves camera view.
 * SetItemAngle stores the base yaw ry, and both visibility handlers rotate relative to that value.
 */
using UnityEngine;
using DG.Tweening;

public class ItemObject : MonoBehaviour {

	public bool isRespond = true;
	public GameObject boderGlow;
	public GameObject PhotoFrame;
	public GameObject LoadFlash;
	public GameObject Buff;
	public GameObject DownLoad;
	public Texture2D[] FeametextuteArry;
	public GameObject Image1_4;

	public string ImageID = string.Empty;
	
	private float ry;
	public bool isRendering;
	
	private float lastTime;
	private float curtTime;

	void OnBecameVisible()
	{
		if (isRespond) {
			// On becoming visible the item turns back to its base yaw ry. On becoming invisible it
			// turns to ry plus Photo_Respond_angle.
			transform.DOLocalRotate( new Vector3( 0, ry, 0 ), VariableConfig.Instance.Photo_Respond_Speed );
		} else {

		}
	}
	
	void OnBecameInvisible()
	{
		if (isRespond) {
			transform.DOLocalRotate (new Vector3 (0, ry + VariableConfig.Instance.Photo_Respond_angle, 0), VariableConfig.Instance.Photo_Respond_Speed);
		}
		Buff.SetActive (false);
		boderGlow.SetActive (false);
	}

	public void SetItemAngle()
	{
		GameObject tmpObj = new GameObject( );
		// A new GameObject sits at the world origin, so the item turns to face the origin. Only
		// the resulting yaw is kept; pitch and roll are reset to zero.
		transform.LookAt( tmpObj.transform );
		ry = transform.localEulerAngles.y;
		transform.localRotation = Quaternion.Euler( new Vector3( 0, ry, 0 ) );
		Destroy( tmpObj );
	}

	/// <summary>
	/// 绘制对象时回调此函数。
	/// </summary>
	void OnWillRenderObject()
	{
		curtTime = Time.time;
	}
	
	void Update()
	{
		// curtTime changes only in frames where a camera is about to render the object. Comparing
		// it with the previous value therefore shows whether the object was drawn since the last
		// Update.
		isRendering = curtTime != lastTime ? true : false;
		lastTime = curtTime;
	}
}
