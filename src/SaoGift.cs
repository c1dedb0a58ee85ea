/*
 * Drives one gift model that SaoScene.ShowGift spawns under a tracked image target. A type 1 gift
 * plays BORN and a sound. A type 2 gift idles for 3 seconds, or until an earlier click, then plays
 * PROVOKE and later runs Red. Red hides the model, shows the voucher panel with credit and
 * schedules OnClose, which destroys the panel and asks SaoScene.DeleteGift to drop this gift.
 */
using UnityEngine;
using System;
using UnityEngine.UI;
using LitJson;

public class SaoGift : ElviLorObject {
	private float DestroyTime = 5f;
	private float lastTime = 0f;

	public bool isDestroyTime = false;
	public bool isFinish = false;
	public bool isRendering = false;
	private float curtTime = 0f;
	private Animation tmpAnimation;
	private GameObject m_tmpObjUI;

	public string id = string.Empty;
	public string Title = string.Empty;
	public int Type = 1;
	public string credit = string.Empty;
	public string entity_id_human = string.Empty;

	protected override void OnClose()
	{
		if(m_tmpObjUI != null)
		{
			GameObject.Destroy(m_tmpObjUI);
		}

		SaoScene.instance.DeleteGift(id);
	}
	protected override void OnAwake ()
	{
		// Every SaoGift hears every click through this event, so EventClick filters on the clicked
		// object; OnDestroy removes the listener again.
		Messenger.AddListener<GameObject, Vector2>("EventClick", EventClick);
	}
	protected override void OnStart ()
	{

	}
	void OnDestroy()
	{
		Messenger.RemoveListener<GameObject, Vector2>("EventClick", EventClick);
	}
	void OnWillRenderObject()
	{
		curtTime = Time.time;
	}
	void OnBecameInvisible()
	{
		SaoScene.instance.DeleteGift(id);
	}

	public void Show()
	{
		gameObject.SetActive(true);

		if(this.entity_id_human == "VIRTUAL_ANDROID_TIGERDRAGO" || this.entity_id_human == "VIRTUAL_IOS_TIGERDRAGO")
		{
			gameObject.transform.Rotate(new Vector3(0f, -30f, 0f));
		}

		switch (Type) {
		case 1:
			this.ChangeAnimation (ElviLorObject.BORN,null);
			this.PlaySound ("call");
			this.isDestroyTime = true;
			break;
		case 2:
			this.ChangeAnimation (ElviLorObject.IDLE,null);
			this.isDestroyTime = true;
			this.DestroyTime = 3f;
			break;
		default:
			break;
		}
	}
	protected override void OnUpdate ()
	{
		if(isDestroyTime)
		{
			DestroyTime -= Time.deltaTime;
			if(DestroyTime <= 0f)
			{
				switch (Type) {
				case 1:
					isDestroyTime = false;
					break;
				case 2:
					Invoke("Red", 1.1f);
					this.ChangeAnimation (ElviLorObject.PROVOKE,null);
					isDestroyTime = false;
					break;
				default:
					break;
				}
			}
		}

		// True only if OnWillRenderObject stamped a new time since the previous OnUpdate; a model
		// no camera renders keeps its old stamp.
		isRendering = curtTime != lastTime ? true : false;
		lastTime = curtTime;
	}

	public void Delete()
	{
		try {
			if(gameObject != null){
				GameObject.Destroy(gameObject);
			}		
		} catch (Exception) {
			
		}
	}

	private void EventClick(GameObject go, Vector2 pos)
	{
		if(go == gameObject)
		{
			switch (Type) {
			case 1:
				this.ChangeAnimation (ElviLorObject.PROVOKE,null);
				this.PlaySound ("call");
				break;
			case 2:
				// Acts only while the countdown still runs, and clears the flag, so a click and
				// the timeout cannot both schedule Red.
				if(isDestroyTime)
				{
					Invoke("Red", 0.9f);
					this.ChangeAnimation (ElviLorObject.PROVOKE,null);
					isDestroyTime = false;
				}
				break;
			default:
				break;
			}
		}
	}

	private void Red()
	{
		Invoke ("OnClose", 3f);
		// The model is moved out of view instead of destroyed, which keeps this component and its
		// pending OnClose alive.
		gameObject.transform.position = new Vector3 (1000f, 1000f, 1000f);

		m_tmpObjUI = (GameObject)GameObject.Instantiate (Resources.Load ("UI/GodballUI/Vouchers"));
		m_tmpObjUI.transform.SetParent (UIManager.instance.g.transform);
		m_tmpObjUI.GetComponent<RectTransform> ().localPosition = Vector3.zero;
		m_tmpObjUI.GetComponent<RectTransform> ().localScale = Vector3.one;
		m_tmpObjUI.transform.FindChild ("Text1").GetComponent<Text> ().text = credit;
		tmpAnimation = m_tmpObjUI.GetComponent<Animation> ();
		tmpAnimation.Play ("VouchersIn");

		SaoScene.instance.StartCoroutine (SaoScene.instance.Alert());

		// Tells SaoScene.DeleteGift the voucher panel is already shown, so removal does not show
		// it a second time.
		isFinish = true;
	}

}
