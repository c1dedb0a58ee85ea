/*
 * Builds a screen-space overlay canvas at runtime holding two click panels, a fly-man image, a
 * prompt and a button, and animates them with DOTween. The constructor sets the static Instance,
 * so the most recently constructed manager is the one reachable. SetClickImage picks a panel and
 * records it in show, which ImageOnOff later uses. All scale and color tweens are stored in the
 * shared m_scale and m_color, so each call replaces the previous references. OpenPompt starts a
 * chain: scale the prompt up, wait two seconds, scale it down, then hide it and update the item.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using System.Collections;
public class PhotoUIMananger {
	
	
	private static PhotoUIMananger instance;
	public static PhotoUIMananger Instance
	{
		get{return instance;}
	}
	
	GameObject m_clickImageLeft;
	GameObject m_clickImageDown;
	GameObject m_fllyManImage;
	/// <summary>
	/// Reused as scratch for each element's RectTransform during construction.
	/// </summary>
	RectTransform m_tmpRectTransform;
	
	Image m_ClickImageDownImage;
	
	Tweener m_color;
	Tweener m_scale;
	int show;     //1:left   2:down
	
	/// <summary>
	/// True while the prompt sequence runs; OpenPompt ignores calls until offui clears it.
	/// </summary>
	bool isClick;
	
	
	
	GameObject m_pomptObject;
	GameObject m_ButtonObject;
	public Button photoButton;
	
	private ItemData m_ItemData;
	
	public PhotoUIMananger(GameObject obj)
	{
		instance = this;
		
		
		GameObject pancanvasObj = new GameObject();
		pancanvasObj.AddComponent<RectTransform>();
		Canvas panCanvas =  pancanvasObj.AddComponent<Canvas>();
		panCanvas.renderMode = RenderMode.ScreenSpaceOverlay;
		CanvasScaler canvasScaler = pancanvasObj.AddComponent<CanvasScaler>() ;
		canvasScaler.uiScaleMode = CanvasScaler.ScaleMode.ScaleWithScreenSize;
		// UI scales relative to a 1080x1920 reference resolution.
		canvasScaler.referenceResolution = new Vector2 (1080, 1920);
		pancanvasObj.AddComponent<GraphicRaycaster>();
		pancanvasObj.name = "Canvas";
		pancanvasObj.transform.SetParent( obj.transform );
		
		m_clickImageDown = new GameObject ();
		m_tmpRectTransform = m_clickImageDown.AddComponent<RectTransform> ();
		m_ClickImageDownImage = m_clickImageDown.AddComponent<Image> ();
		
		// A 0.1 s tween to Click_ui_color1 sets the panel's starting color while it is still
		// hidden.
		m_ClickImageDownImage.DOColor (VariableConfig.Instance.Click_ui_color1, 0.1f); 
		// Assigning transform.parent keeps the world position, so localPosition is reset to zero
		// afterwards to center the panel.
		m_clickImageDown.transform.parent = pancanvasObj.transform;
		m_tmpRectTransform.localPosition =Vector3.zero;
		m_tmpRectTransform.sizeDelta = new Vector2 (597, 790);
		m_clickImageDown.name = "UIDown";
		m_clickImageDown.SetActive (false);
		
		m_clickImageLeft = new GameObject ();
		m_tmpRectTransform = m_clickImageLeft.AddComponent<RectTransform> ();
		m_clickImageLeft.AddComponent<Image> ().DOColor (VariableConfig.Instance.Click_ui_color1, 0.1f);
		m_clickImageLeft.transform.parent = pancanvasObj.transform;
		m_tmpRectTransform.localPosition =Vector3.zero;
		m_tmpRectTransform.sizeDelta = new Vector2 (1020, 790);
		m_clickImageLeft.name = "UILeft";
		m_clickImageLeft.SetActive (false);
		
		Object flyMan = Resources.Load ("Photo/UI/UIFlyMan");
		m_fllyManImage = (GameObject)UnityEngine.Object.Instantiate (flyMan);
		m_tmpRectTransform = m_fllyManImage.GetComponent<RectTransform> ();
		m_fllyManImage.GetComponent<Image> ().DOColor(VariableConfig.Instance.FlyMan_ui_color1, 0.1f);
		m_fllyManImage.transform.parent = pancanvasObj.transform;
		m_tmpRectTransform.localPosition =Vector3.zero;
		m_tmpRectTransform.sizeDelta = new Vector2 (195, 185);
		m_fllyManImage.name = "UIFlyMan";
		m_fllyManImage.SetActive (false);
		
		Object Ctishi =  Resources.Load("Photo/UI/Ctishi");
		m_pomptObject = (GameObject)UnityEngine.Object.Instantiate (Ctishi);
		RectTransform pomptRectTransform = m_pomptObject.GetComponent<RectTransform> ();
		m_pomptObject.transform.SetParent(pancanvasObj.transform);
		pomptRectTransform.localPosition = new Vector3 (1,1,1);
		
		m_pomptObject.name = "Ctishi";
		m_pomptObject.SetActive (false);
		
		Object Button =  Resources.Load("Photo/UI/Button");
		m_ButtonObject = (GameObject)UnityEngine.Object.Instantiate (Button);
		RectTransform ButtonRectTransform = m_ButtonObject.GetComponent<RectTransform> ();
		photoButton = m_ButtonObject.GetComponent<Button>();
		m_ButtonObject.transform.SetParent(pancanvasObj.transform);
		m_ButtonObject.name = "Button";
		m_ButtonObject.SetActive (false);
		ButtonRectTransform.localPosition = new Vector3 (-460, 815, 0);
	}
	
	
	
	
	/// <summary>
	/// m_ClickImageDown  
	/// </summary>
	/// <param name="IsOpen">bool </param>
	/// <param name="Callback">回调</param>
	public void SetClickImage(bool IsOpen, TweenCallback Callback,int i)
	{
		Debug.Log("SetClickImage--------"+i);
		// i must be 1 (left panel) or 2 (down panel); show keeps the choice for ImageOnOff.
		show = i;
		Image tmpImage = null;
		Vector3 tmpVector3 = Vector3.zero;
		switch (i) {
		case 1:
			tmpImage = m_clickImageLeft.GetComponent<Image>();
			tmpVector3 = new Vector3(1.2f,2.5f,1);
			break;
		case 2:
			tmpImage = m_clickImageDown.GetComponent<Image>();
			tmpVector3 = new Vector3(2.1f,2.5f,1);
			break;
		
		}

		// Opening activates the panel first, then grows it and fades to color2. Closing returns to
		// scale 1 and color1 but leaves the panel active. Callback fires when the scale tween
		// ends.
		if (IsOpen) {
			ImageOnOff(IsOpen);
			m_scale = tmpImage.rectTransform.DOScale(tmpVector3, VariableConfig.Instance.Click_ui_Speed2);
			m_color = tmpImage.DOColor (VariableConfig.Instance.Click_ui_color2, VariableConfig.Instance.Click_ui_Speed);
			m_scale.OnComplete (Callback);
		} else {
			m_color = tmpImage.DOColor (VariableConfig.Instance.Click_ui_color1, VariableConfig.Instance.Click_ui_Speed);
			m_scale = tmpImage.rectTransform.DOScale(new Vector3(1.0f,1.0f,1.0f), VariableConfig.Instance.Click_ui_Speed2);
			m_scale.OnComplete (Callback);
		}
	}
	
	public void ImageOnOff(bool IsOpen)
	{
		// Acts on the panel chosen by the last SetClickImage call; before any call show is 0 and
		// nothing changes.
		switch (show) {
		case 1:
			m_clickImageLeft.SetActive (IsOpen);
			break;
		case 2:
			m_clickImageDown.SetActive (IsOpen);
			break;
		}
	}
	
	public void ImageFlyManOff()
	{
		m_fllyManImage.SetActive (false);
	}
	
	public void SetFlyManImage(bool IsOpen,TweenCallback Callback)
	{
		Image tmpfllyImage = m_fllyManImage.GetComponent<Image> ();
		// Opening grows the image to 20x. Closing shrinks it back but leaves it active;
		// ImageFlyManOff hides it.
		if (IsOpen) {
			m_fllyManImage.SetActive (IsOpen);
			m_scale = tmpfllyImage.rectTransform.DOScale(new Vector3(20.0f,20.0f,1.0f), VariableConfig.Instance.FlyMan_ui_Speed2);
			m_color = tmpfllyImage.DOColor (VariableConfig.Instance.Click_ui_color2, VariableConfig.Instance.FlyMan_ui_Speed);
			m_scale.OnComplete (Callback);
		} else {
			m_scale = tmpfllyImage.rectTransform.DOScale(new Vector3(1.0f,1.0f,1.0f), VariableConfig.Instance.FlyMan_ui_Speed2);
			m_color = tmpfllyImage.DOColor (VariableConfig.Instance.Click_ui_color1, VariableConfig.Instance.FlyMan_ui_Speed);
			m_scale.OnComplete (Callback);
		}
	}

	public void OpenPompt(ItemData tmpItemData)
	{
		// Only one prompt shows at a time; calls during a running sequence are ignored and their
		// item is not stored.
		if (!isClick) {
			isClick = true;
			m_ItemData = tmpItemData;
			m_pomptObject.SetActive(true);
			Vector3 iVector3 = new Vector3(1,1,1);
			// The prompt scales to 1 from its current scale, which after a first run is the 0.1
			// left by OffPompt.
			m_scale = m_pomptObject.GetComponent<RectTransform>().DOScale(iVector3, 0.5f);
			m_scale.OnComplete(pompt);
		}
	}

	private void pompt()
	{
		// This class is not a MonoBehaviour, so PhotoScene runs the coroutine.
		PhotoScene.Instance.StartCoroutine( OffPompt());
	}

	IEnumerator OffPompt()
	{
		// The prompt stays at full size for two seconds before shrinking.
		yield return new WaitForSeconds (2.0f );
		Vector3 iVector3 = new Vector3(0.1f,0.1f,0.1f);
		m_scale = m_pomptObject.GetComponent<RectTransform>().DOScale(iVector3, 0.5f);
		m_scale.OnComplete(offui);
	}

	private void offui()
	{
		isClick = false;
		// The item that opened the prompt gets ClickCoun 2 once the prompt is hidden.
		m_ItemData.ClickCoun=2;
		m_pomptObject.SetActive(false);
	}
}
