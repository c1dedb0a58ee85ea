/*
 * A modal alert panel with a message, an optional title and up to three buttons. Awake looks up
 * its parts by child name, records the base text and background heights, and hides itself. Show
 * fills the texts, places the enter button depending on whether a cancel action exists, grows the
 * background to fit the text and shows the panel. Each button hides the panel before running its
 * stored callback.
 */
using System.Collections.Generic;
using Elvilor;
using Elvilor.Engine;
using Elvilor.UI;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class UIAlert : SAlert
{
    struct Item {
        public string title;
        public string button1;
        public string button2;
        public UnityAction callback1;
        public UnityAction callback2;
    }

    protected RectTransform m_background;
    protected Text m_text;
    protected Text m_title;
    protected Button m_enter;
    protected Text m_enterText;
    protected Button m_cancel;
    protected Text m_cancelText;
    protected Button m_exit;
    UnityAction m_enter_click;
    UnityAction m_cancel_click;
    UnityAction m_exit_click;
    float m_baseTextHeight;
    float m_baseBackgroundHeight;
    private List<Item> m_items = new List<Item>();

    protected virtual void Awake()
    {
        GameObject go = this.gameObject;
        m_background = PrefabHelper.GetComponent<RectTransform>(go, "background");
        // The base heights are read before any Show, so later resizing is always measured from the
        // prefab's layout rather than from a previous message.
        m_baseBackgroundHeight = m_background.sizeDelta.y;

        go = m_background.gameObject;
        m_text = PrefabHelper.GetComponent<Text>(go, "text");
        m_baseTextHeight = m_text.GetComponent<RectTransform>().sizeDelta.y;
        m_title = PrefabHelper.GetComponent<Text>(go, "title");

        m_enter = PrefabHelper.GetComponent<Button>(go, "enter");
        m_enter.gameObject.SetActive(true);
        m_enterText = PrefabHelper.GetComponent<Text>(m_enter.gameObject, "Text");
        m_cancel = PrefabHelper.GetComponent<Button>(go, "cancel");
        m_cancelText = PrefabHelper.GetComponent<Text>(m_cancel.gameObject, "Text");
        m_exit = PrefabHelper.GetComponent<Button>(go, "exit");
        
        
        m_enter.onClick.AddListener(OnClick);
        m_cancel.onClick.AddListener(OnCancel);
        m_exit.onClick.AddListener(OnExit);

        // The panel starts hidden; RemoveAll and every button click return it to this state.
        gameObject.SetActive(false);

    }

    

    public override void RemoveAll()
    {
        gameObject.SetActive(false);
        m_items.Clear();
    }

    public virtual void Hide(int id)
    {
    }
    
    public override int Show(string message, string button_name_enter, UnityAction callback_enter, string button_name_cancel = null, UnityAction callback_cancel = null, string button_name_exit = null, UnityAction callback_exit = null, string title = null)
    {

        gameObject.SetActive(true);


        if (m_text != null)
        {
            // message and button_name_enter must be non-null when their text fields exist. Texts
            // are cut to 500 characters and button names to 10, e.g. a 12-character label keeps
            // its first 10.
            if (message.Length >= 500)
            {
                message = message.Substring(0, 500);
            }
            m_text.text        =        message;
        }

        if (m_enterText != null)
        {
            if (button_name_enter.Length >= 10)
            {
                button_name_enter = button_name_enter.Substring(0, 10);
            }
            m_enterText.text     =    button_name_enter;
        }

        if (m_cancelText != null)
        {

            if (button_name_cancel != null  &&  button_name_cancel.Length >= 10)
            {
                button_name_cancel = button_name_cancel.Substring(0, 10);
            }
            m_cancelText.text     =    button_name_cancel;
        }

        m_enter_click = callback_enter;
        m_cancel_click = callback_cancel;
        m_exit_click = callback_exit;
        // Without a cancel action the enter button is centred at the bottom, 40 units up, and
        // cancel is hidden; with one, enter sits 40 units in from the bottom-left corner beside
        // the shown cancel button.
        if (callback_cancel == null) {
            RectTransform tm = m_enter.GetComponent<RectTransform>();
            tm.pivot = new Vector2(0.5f, 0f);
            tm.anchoredPosition = new Vector2(0, 40);
            tm.anchorMax = new Vector2(0.5f, 0f);
            tm.anchorMin = new Vector2(0.5f, 0f);
            m_cancel.gameObject.SetActive(false);
        } else {
            RectTransform tm = m_enter.GetComponent<RectTransform>();
            tm.pivot = new Vector2(0f, 0f);
            tm.anchoredPosition = new Vector2(40, 40);
            tm.anchorMax = new Vector2(0f, 0f);
            tm.anchorMin = new Vector2(0f, 0f);
            m_cancel.gameObject.SetActive(true);
        }
        // The exit button is shown only when an exit action is given; its label is not set here.
        m_exit.gameObject.SetActive(callback_exit != null);

        if (m_title != null) {
            if (title != null) {
                m_title.gameObject.SetActive(true);
                if (title.Length >= 10) {
                    title = title.Substring(0, 10);
                }
                m_title.text = title;
            } else {
                m_title.gameObject.SetActive(false);
            }

            
        }

        //get textbox size
        if (m_text.preferredHeight > m_baseTextHeight)
        {
            // The background grows by the whole preferred text height, e.g. base background 200,
            // base text 60 and preferred 90 give 290; text that fits resets it to the base height.
            var size = m_background.sizeDelta;
            m_background.sizeDelta =  new Vector2(size.x, m_baseBackgroundHeight + this.m_text.preferredHeight);
        }
        else
        {
            var size = m_background.sizeDelta;
            m_background.sizeDelta =  new Vector2(size.x, m_baseBackgroundHeight);
        }

        gameObject.SetActive(true);

        // Always returns 0, so the value does not identify the alert.
        return 0;
    }
    
    void OnClick()
    {
        // Hiding comes before the callback, so a callback that calls Show again leaves the new
        // alert visible.
        gameObject.SetActive(false);
        if (m_enter_click != null)
        {
            m_enter_click();
        }
    }
    void OnCancel()
    {
        gameObject.SetActive(false);
        if (m_cancel_click != null)
        {
            m_cancel_click();
        }
    }
    void OnExit()
    {
        gameObject.SetActive(false);
        if (m_exit_click != null)
        {
            m_exit_click();
        }
    }
}
