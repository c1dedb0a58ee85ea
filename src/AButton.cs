/*
 * A button that, when clicked, either opens a scene page directly from its URL or hands the URL
 * and id to the native side's introduction view.
 */
using Elvilor.Engine;
using Elvilor.UI;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class AButton : SButton
{
    [SerializeField]
    private string m_url;
    [SerializeField]
    private string m_id;

    public string Url
    {
        get
        {
            return m_url;
        }

        set
        {
            m_url = value;
        }
    }

    public string Id
    {
        get
        {
            return m_id;
        }

        set
        {
            m_id = value;
        }
    }

    protected override void Awake()
    {
        base.Awake();
        onClick.AddListener(Request);
    }

    /// <summary>
    /// In the Windows or macOS editor, or when no id is set, only the URL is used and goes to the
    /// scene page manager; otherwise both URL and id go to the native connection.
    /// </summary>
    private void Request()
    {
        if (string.IsNullOrEmpty(m_id) || Application.platform == RuntimePlatform.WindowsEditor|| Application.platform == RuntimePlatform.OSXEditor)
        {
            ScenePageManager.RequestScenePage(m_url);
        }
        else {
            SU2NConnection.instace.U2N_U_OpenIntroduction(m_url, m_id, null);
        }
        
    }
}
