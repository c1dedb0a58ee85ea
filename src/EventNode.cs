using UnityEngine;

/// <summary>
/// Singly linked listener node; next stays null at the list's tail.
/// </summary>
public class EventNode
{
    /// <summary>
    /// 节点数据
    /// </summary>
    public MonoBase data;
    /// <summary>
    /// 指向下一个EventNode节点
    /// </summary>
    public EventNode next;
    /// <summary>
    /// 构造方法
    /// </summary>
    public EventNode(MonoBase tmpMono)
    {
        data = tmpMono;
        next = null;
    }
}
