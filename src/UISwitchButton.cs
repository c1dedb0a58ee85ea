/*
 * Button that cycles through its child objects, keeping one active at a time, and broadcasts its
 * message with the newly active child's index and name on each click.
 */
using UnityEngine;
using UnityEngine.UI;
using Elvilor.Engine;

/// <summary>
/// 开关按钮（UISwitchButton => ui_switch_button）
/// </summary>
public class UISwitchButton : Button
{
    #region 变量

    [Header("消息名"),Tooltip("消息名")]
    [SerializeField, TextArea(2,10)]
    private string m_message;

    private GameObject[] m_items;

    private int m_select = 0;

    public string message
    {
        get { return m_message; }
        set { m_message = value; }
    }
    #endregion

    #region 函数方法
    protected override void Awake()
    {
        m_select = 0;
        onClick.AddListener(MyClick);
        // Children are captured once here, so children added later are not part of the cycle.
        // Child 0 starts active.
        m_items = new GameObject[gameObject.transform.childCount];
        for (int i=0;i< m_items.Length; i++)
        {
            m_items[i] = gameObject.transform.GetChild(i).gameObject;
            if (i != m_select)
            {
                m_items[i].SetActive(false);
            }
            else
            {               
                m_items[i].SetActive(true);
            }
        }
    }

    private void MyClick()
    {
        // Wraps around: with three children, clicks select 1, 2, 0, 1 and so on. With no children,
        // nothing is activated or broadcast.
        m_select++;
        if (m_select >= m_items.Length)
        {
            m_select = 0;
        }
        for (int i = 0; i < m_items.Length; i++)
        {
            if (i != m_select)
            {
                m_items[i].SetActive(false);
            }
            else
            {
                m_items[i].SetActive(true);
                // The broadcast runs inside the loop, so children after the selected one are not
                // yet deactivated when listeners react.
                Messenger.Broadcast<int, string>(message, i, m_items[i].name);
            }
        }
    }
    #endregion

    #region 函数引用
    #endregion
}
