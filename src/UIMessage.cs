/*
 * Shows a timed text notice. Show sets the message, records the start time and turns on per-frame
 * checking, and Update hides the panel once the requested duration has passed. Hide stops it
 * early.
 */
using UnityEngine;
using UnityEngine.UI;
using Elvilor.Engine;

/// <summary>
/// 提示信息组件（UIMessage => ui_message）
/// </summary>
public class UIMessage : MonoBehaviour
{
    #region 变量

    private const float COLOR_SPEED = 0.05f;

    private const float DEFAULT_SHOW_TIME = 5f;

    protected float m_oldTime;
    protected float m_time;
    protected bool m_switch = false;

    protected Text m_text;
    protected Image m_background;

    #endregion

    #region 函数方法
    private void Awake()
    {
        gameObject.SetActive(false);
        m_background = PrefabHelper.GetComponent<Image>(gameObject, "background/background");
        m_text = PrefabHelper.GetComponent<Text>(gameObject, "background/text");        
    }

    /// <summary>
    /// 隐藏消息面板
    /// </summary>
    public void Hide()
    {
        gameObject.SetActive(false);
        m_switch = false;
    }

    /// <summary>
    /// 显示消息面板
    /// </summary>
    public void Show(string message, float time = DEFAULT_SHOW_TIME)
    {
        // Calling Show again while the notice is visible restarts the timer with the new duration.
        m_time = time;
        m_text.text = message;
        gameObject.SetActive(true);
        m_oldTime = Time.time;
        m_switch = true;
    }

    private void Update()
    {
        //停止
        if (m_switch != true)
        {
            return;
        }

        // With the default 5 seconds and a start at Time.time 10, the first frame at or after 15
        // hides the panel.
        if (Time.time - m_oldTime >= m_time)
        {
            gameObject.SetActive(false);
            m_switch = false;
        }
    }
    #endregion

    #region 函数引用
    #endregion
}
