/*
 * A button that asks the native connection to open an in-app web view with its title and URL when
 * clicked; the URL field shows as a multi-line text area with a header in the inspector.
 */
using Elvilor.Engine;
using Elvilor.UI;
using UnityEngine;
using UnityEngine.Events;

public class Web2DButton : SButton
{
    [SerializeField, TextArea(3, 10), Tooltip("测试地址"), Header("测试地址：")]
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
        SU2NConnection.instace.U2N_U_OpenWeb(m_title, m_url, null);
    }
}
