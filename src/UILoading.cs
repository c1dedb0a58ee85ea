/*
 * Drives a loading screen with two progress readouts, an overall value and a per-item value, each
 * shown as a whole percentage text and optionally as a filled image. Awake looks up whichever
 * widgets the prefab provides. Show resets both readouts to zero and reveals the panel, and Hide
 * fills both to full before hiding it. Every widget is optional, so SetProgress skips any that was
 * not found.
 */
using DG.Tweening;
using Elvilor.UI;
using UnityEngine;
using UnityEngine.UI;
using XLua;

using Elvilor.Engine;

//
//  UILoading.cs
//  清空工程 UIForm
//
//  整理规则：
//  1.定义常量
//  2.定义引用（按照UnityEngine、DG.Tweening、Elvilor.UI、Elvilor.Audio、自定义顺序）
//  3.变量声明（bool、double、float、int、string）
//  4.定义类（嵌套类）
//  5.成员方法（构造函数、Unity Event、公共方法、私有方法）

[LuaCallCSharp(GenFlag.No)]
public class UILoading : SLoading
{
    #region 变量
    private Text m_text1;
    private Text m_text2;
    private Image m_LoadingItem1;
    private Image m_LoadingItem2;
    private float m_all_progress;
    #endregion

    #region 函数方法
    /// <summary>
    /// Starts hidden, so nothing shows until Show. Each field is assigned only when TestPrefabName
    /// returns null for that name, and the Text lookup is tried only if Text1 left m_text1 unset.
    /// </summary>
    protected override void Awake()
    {
        gameObject.SetActive(false);
        base.Awake();
        if (PrefabHelper.TestPrefabName<Text>(gameObject, "Text1") == null)
        {
            m_text1 = PrefabHelper.GetComponent<Text>(gameObject, "Text1");
        }
        if (m_text1 == null && PrefabHelper.TestPrefabName<Text>(gameObject, "Text") == null)
        {
            m_text1 = PrefabHelper.GetComponent<Text>(gameObject, "Text");
        }
        if (PrefabHelper.TestPrefabName<Text>(gameObject, "Text2") == null)
        {
            m_text2 = PrefabHelper.GetComponent<Text>(gameObject, "Text2");
        }
        if (PrefabHelper.TestPrefabName<Image>(gameObject, "LoadingItem1") == null)
        {
            m_LoadingItem1 = PrefabHelper.GetComponent<Image>(gameObject, "LoadingItem1");
        }
        if (PrefabHelper.TestPrefabName<Image>(gameObject, "LoadingItem2") == null)
        {
            m_LoadingItem2 = PrefabHelper.GetComponent<Image>(gameObject, "LoadingItem2");
        }
    }

    /// <summary>
    /// 显示界面
    /// </summary>
    public override void Show()
    {
        gameObject.SetActive(true);
        SetProgress(0,0);
    }

    /// <summary>
    /// 隐藏界面
    /// </summary>
    public override void Hide()
    {
        SetProgress(1, 1);
        gameObject.SetActive(false);
    }

    /// <summary>
    /// 设置进度条
    /// </summary>
    /// <param name="all_progress"></param>
    /// <param name="item_progress"></param>
    public override void SetProgress(float all_progress, float item_progress = 0)
    {
        // Both inputs are clamped to 0..1 before display, so 1.37 shows as 100%.
        m_all_progress = all_progress;
        if (m_all_progress < 0)
        {
            m_all_progress = 0;
        }
        if (m_all_progress > 1)
        {
            m_all_progress = 1;
        }

        if (item_progress < 0)
        {
            item_progress = 0;
        }
        if (item_progress > 1)
        {
            item_progress = 1;
        }

        if (m_text1 != null)
        {
            // The cast truncates, so 0.456 displays as 45%, not 46%.
            m_text1.text = (int)(100 * m_all_progress)+"%";
        }
        // fillAmount only has a visible effect on Filled images, so other image types are left
        // untouched.
        if (m_LoadingItem1 != null && m_LoadingItem1.type == Image.Type.Filled)
        {
            m_LoadingItem1.fillAmount = m_all_progress;
        }
        if (m_text2 != null)
        {
            m_text2.text = (int)(100*item_progress)+"%";
        }
        if (m_LoadingItem2 != null && m_LoadingItem2.type == Image.Type.Filled)
        {
            m_LoadingItem2.fillAmount = item_progress;
        }
    }
    #endregion

    #region 函数引用
    /// <summary>
    /// When g is active, Unity runs Awake inside AddComponent, so g becomes inactive until Show.
    /// </summary>
    public static UILoading Create(GameObject g)
    {
        return g.AddComponent<UILoading>();
    }
    #endregion
}
