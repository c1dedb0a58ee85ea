/*
 * A button that opens its URL with Application.OpenURL, which hands it to the system handler
 * outside the app rather than to the native web view that Web2DButton uses.
 */
using Elvilor.Engine;
using LitJson;
using Elvilor.UI;
using UnityEngine;
using UnityEngine.Events;

public class WebOutButton : SButton
{
    [SerializeField, TextArea(3, 10), Tooltip("url地址"), Header("url地址")]
    private string m_url = null;

    [SerializeField]
    private string m_title = null;
    
    public string Url {
        get {
            return m_url;
        }
        set {
            m_url = value;
        }
    }

    public string title
    {
        get
        {
            return m_title;
        }
        set
        {
            m_title = value;
        }
    }

    protected override void Awake() {
    	base.Awake();
        onClick.AddListener(Request);
    }

    private void Request() {
        Application.OpenURL(m_url);
    }
}
