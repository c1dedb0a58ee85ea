/*
 * Runs one reusable modal alert panel that can show several stacked requests. SetGameObject must
 * be called first: it caches the child widgets, wires the three button listeners and starts a
 * polling coroutine on UIManager. Each ShowAlert pauses input, pushes an entry and redraws the
 * panel for it. A click pops the top entry, runs its callback, then either redraws the next entry
 * or requests a close. The coroutine reads the close flags to play "AlertOut" and then hides the
 * object once that animation ends.
 */
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class Alert
{
	GameObject m_gameObject;

	Text m_title;
	Text m_message;
	Button m_button1;
	Button m_button2;
	Button m_button3;
	Button m_button4;
    Text m_button1text;
    Text m_button2text;
    Text m_button3text;
	RectTransform m_image_BackGround;
	Animation m_ani;

	/// <summary>
	/// Set by CloseObjcet to ask the coroutine to play the out animation, and cleared as soon as it
	/// starts; m_isClose starts true so the panel counts as closed before the first alert.
	/// </summary>
	bool m_isAniPlay;
	bool m_isClose = true;
	/// <summary>
	/// The newest alert is on top and is the one on screen; clicks always act on the top entry.
	/// </summary>
	Stack<AlertData> m_alertStack = new Stack<AlertData> ();

	class AlertData
	{
		public string title;
		public string message;
		public string okName;
		public string cancelName;
		public Callback okCallback;
		public Callback cancelCallback;
		/// <summary>
		/// 1 shows Button3 alone as the ok button; 2 shows Button1 as ok and Button2 as cancel.
		/// </summary>
		public int buttonNumber;
	}

	/// <summary>
	/// Children are found by name, so renaming "Title", "Message", "Button1".."Button4" or
	/// "Image_BackGround" in the prefab breaks these lookups.
	/// </summary>
	public void SetGameObject(GameObject g)
	{
		m_gameObject = g;
		m_title = m_gameObject.transform.FindChild("Title").GetComponent<Text>();
		m_message = m_gameObject.transform.FindChild("Message").GetComponent<Text>();
		m_button1 = m_gameObject.transform.FindChild ("Button1").GetComponent<Button> ();
		m_button2 = m_gameObject.transform.FindChild ("Button2").GetComponent<Button> ();
		m_button3 = m_gameObject.transform.FindChild ("Button3").GetComponent<Button> ();
		m_button4 = m_gameObject.transform.FindChild ("Button4").GetComponent<Button> ();
		m_image_BackGround = m_gameObject.transform.FindChild ("Image_BackGround").GetComponent<RectTransform> ();

		m_button1text = m_button1.transform.FindChild ("Text").GetComponent<Text> ();
		m_button2text = m_button2.transform.FindChild ("Text").GetComponent<Text> ();
		m_button3text = m_button3.transform.FindChild ("Text").GetComponent<Text> ();


		// Clearing first means a repeated call does not register each handler twice.
		m_button1.onClick.RemoveAllListeners ();
		m_button1.onClick.AddListener (ButtonCallback1);
		m_button2.onClick.RemoveAllListeners ();
		m_button2.onClick.AddListener (ButtonCallback2);
		m_button3.onClick.RemoveAllListeners ();
		m_button3.onClick.AddListener (ButtonCallback3);


		m_ani = m_gameObject.GetComponent<Animation> ();
		// Alert is not a MonoBehaviour, so the coroutine is hosted on UIManager and stops if that
		// host is disabled or destroyed.
		UIManager.instance.StartCoroutine (update ());
	}

	/// <summary>
	/// Closing takes two passes: one pass plays "AlertOut" and clears m_isAniPlay; a later pass
	/// hides the object once the animation stops, since right after Play isPlaying is true.
	/// </summary>
	IEnumerator update()
	{
		while (true) {
			yield return new WaitForFixedUpdate ();
			if (m_isAniPlay && m_isClose) {
				if (true == m_gameObject.active) {
					m_ani.Play ("AlertOut");
					m_isAniPlay = false;

				}
			}
			if (m_isAniPlay == false && m_isClose && m_ani.isPlaying == false) {
				if (true == m_gameObject.active) {
					m_gameObject.SetActive (false);
				}
			}
		}
	}

	/// <summary>
	/// Single-button overloads pass buttonNumber 1, so the "否" cancel name they pass is never
	/// displayed.
	/// </summary>
	public void ShowAlert(string message, Callback okCallback, string okButtonName = "是")
	{
		ShowAlert (null, message, okCallback, okButtonName, null, "否", 1);
	}

	public void ShowAlert(string title, string message, Callback okCallback, string okButtonName = "是")
	{

		ShowAlert (title, message, okCallback, okButtonName, null, "否", 1);
	}


	public void ShowAlert(string message, Callback okCallback, Callback cancelCallback, string okButtonName = "是", string cancelButtonName = "否")
	{
		
		ShowAlert (null, message, okCallback, okButtonName, cancelCallback, cancelButtonName, 2);
	}

	public void ShowAlert(string title, string message, Callback okCallback, Callback cancelCallback, string okButtonName = "是", string cancelButtonName = "否")
	{
		ShowAlert (title, message, okCallback, okButtonName, cancelCallback, cancelButtonName, 2);
	}

	/// <summary>
	/// buttonNumber is clamped to 1 or 2; for example 0 becomes 1 and 5 becomes 2.
	/// </summary>
	void ShowAlert(string title, string message, Callback okCallback, string okName,
		Callback cancelCallback, string cancelName,
		int buttonNumber)
	{
		// Input stays paused until CloseObjcet runs, after the last stacked alert is answered or
		// CloseAll is called.
		ElviLorInputEvent.instance.Pause (true);
		AlertData alert = new AlertData ();
		alert.title = title;
		alert.message = message;
		alert.okCallback = okCallback;
		alert.okName = okName;
		alert.cancelCallback = cancelCallback;
		alert.cancelName = cancelName;

		if (buttonNumber >= 2) {
			buttonNumber = 2;
		}
		if (buttonNumber <= 1) {
			buttonNumber = 1;
		}
		alert.buttonNumber = buttonNumber;

		m_alertStack.Push(alert);
		ShowAlertUI (alert);
	}

	/// <summary>
	/// Drops every pending alert without running any of their callbacks.
	/// </summary>
	public void CloseAll()
	{
		CloseObjcet ();
		m_alertStack.Clear ();
	}

	/// <summary>
	/// A null title hides the title and uses the shorter background (y 28, height 243); any
	/// non-null title, even an empty one, uses y 77.77 and height 343.55.
	/// </summary>
	void ShowAlertUI(AlertData _alert)
	{
		m_gameObject.SetActive (true);
		m_message.text = _alert.message;
		if (_alert.title == null) {
			m_title.gameObject.SetActive (false);
			m_title.text = string.Empty;
			m_image_BackGround.anchoredPosition = new Vector2 (0, 28f);
            m_image_BackGround.sizeDelta = new Vector2(605, 243);
        } else {
			m_title.gameObject.SetActive (true);
			m_title.text = _alert.title ;
            m_image_BackGround.anchoredPosition = new Vector2(0, 77.77495f);
            m_image_BackGround.sizeDelta = new Vector2(605, 343.55f);
        }

		if (_alert.buttonNumber == 0) {
			m_button1.gameObject.SetActive (false);
			m_button2.gameObject.SetActive (false);
			m_button3.gameObject.SetActive (false);
		} else if (_alert.buttonNumber == 1) {	
			m_button1.gameObject.SetActive (false);
			m_button2.gameObject.SetActive (false);
			m_button3.gameObject.SetActive (true);
			m_button3text.text = _alert.okName;
		} else if (_alert.buttonNumber == 2) {	
			m_button1.gameObject.SetActive (true);
			m_button2.gameObject.SetActive (true);
			m_button3.gameObject.SetActive (false);
			m_button1text.text = _alert.okName;
			m_button2text.text = _alert.cancelName;
		}
		m_ani.Play ("AlertIn");
		// Clearing m_isClose stops the coroutine from hiding a panel that was reopened during its
		// close.
		m_isClose = false;
	}

	void CloseObjcet()
	{
        ElviLorInputEvent.instance.Pause (false);
		m_isClose = true;
		m_isAniPlay = true;
	}
    
	/// <summary>
	/// Popping before the callback lets a callback that calls ShowAlert push its alert; the Count
	/// check then finds it and Peek redraws it. Pop throws InvalidOperationException if the stack
	/// is empty.
	/// </summary>
	void ButtonCallback1()
	{
		
		AlertData alert= m_alertStack.Pop ();
		if (alert.okCallback != null) {
			alert.okCallback.Invoke ();
		}
		if (m_alertStack.Count <= 0) {
			CloseObjcet ();
		} else {
			AlertData _alert = m_alertStack.Peek ();
			ShowAlertUI (_alert);
		}
	}

	/// <summary>
	/// Same flow as the ok handler, but runs the cancel callback.
	/// </summary>
	void ButtonCallback2()
	{
		AlertData alert= m_alertStack.Pop ();
		if (alert.cancelCallback != null) {
			alert.cancelCallback.Invoke ();
		}
		if (m_alertStack.Count <= 0) {
			CloseObjcet ();
		} else {
			AlertData _alert = m_alertStack.Peek ();
			ShowAlertUI (_alert);
		}
	}

	/// <summary>
	/// Handler for the lone button of a one-button alert; it runs the ok callback.
	/// </summary>
	void ButtonCallback3()
	{
		AlertData alert= m_alertStack.Pop ();
		if (alert.okCallback != null) {
			alert.okCallback.Invoke ();
		}
		if (m_alertStack.Count <= 0) {
			CloseObjcet ();
		} else {
			AlertData _alert = m_alertStack.Peek ();
			ShowAlertUI (_alert);
		}
	}

}
