using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The stack of full-screen views on the ElviLor program's UI (UIManager.instance.uiViewManager):
/// PushView opens a new view on top, PopView closes the top one.
/// </summary>
public class UIViewManager
{
    GameObject m_parent;
    Stack<UIView> m_views = new Stack<UIView>();

    public UIViewManager(GameObject parent)
    {
        m_parent = parent;
    }

    public T PushView<T>() where T : UIView
    {
        GameObject go = new GameObject(typeof(T).Name);
        go.transform.SetParent(m_parent.transform, false);
        T view = go.AddComponent<T>();
        m_views.Push(view);
        return view;
    }

    /// <summary>
    /// With no view open, nothing happens.
    /// </summary>
    public void PopView()
    {
        if (m_views.Count > 0)
        {
            UIView view = m_views.Pop();
            if (view != null)
            {
                Object.Destroy(view.gameObject);
            }
        }
    }
}
