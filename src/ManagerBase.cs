using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 管理者基类：每个消息id对应一条 EventNode 链表，链上是注册了这个id的 MonoBase。
/// A message is handed to every listener of its id, in the order they registered.
/// </summary>
public class ManagerBase : MonoBase
{
    /// <summary>
    /// 消息id → 链表头节点
    /// </summary>
    private Dictionary<ushort, EventNode> eventTree = new Dictionary<ushort, EventNode>();

    /// <summary>
    /// 注册消息：mono 听取 msgs 里的每个id
    /// </summary>
    public void RegistMsg(MonoBase mono, params ushort[] msgs)
    {
        for (int i = 0; i < msgs.Length; i++)
        {
            EventNode node = new EventNode(mono);
            if (!eventTree.ContainsKey(msgs[i]))
            {
                eventTree.Add(msgs[i], node);
                continue;
            }
            // 挂到链表尾部
            EventNode tmp = eventTree[msgs[i]];
            while (tmp.next != null)
            {
                tmp = tmp.next;
            }
            tmp.next = node;
        }
    }

    /// <summary>
    /// 注销消息：把 mono 从 msgs 里每个id的链表中去掉
    /// </summary>
    public void UnRegistMag(MonoBase mono, params ushort[] msgs)
    {
        for (int i = 0; i < msgs.Length; i++)
        {
            if (!eventTree.ContainsKey(msgs[i]))
            {
                continue;
            }
            EventNode tmp = eventTree[msgs[i]];
            if (tmp.data == mono)
            {
                // 头节点
                if (tmp.next == null)
                {
                    eventTree.Remove(msgs[i]);
                }
                else
                {
                    eventTree[msgs[i]] = tmp.next;
                }
                continue;
            }
            while (tmp.next != null)
            {
                if (tmp.next.data == mono)
                {
                    tmp.next = tmp.next.next;
                    break;
                }
                tmp = tmp.next;
            }
        }
    }

    /// <summary>
    /// 处理消息：沿着这个id的链表，交给每个注册者。An id nobody registered is dropped.
    /// </summary>
    public override void ProcessEvent(MsgBase tmpMsg)
    {
        if (!eventTree.ContainsKey(tmpMsg.msgId))
        {
            Debug.Log("msg not contain msgid ==" + tmpMsg.msgId);
            return;
        }
        EventNode tmp = eventTree[tmpMsg.msgId];
        do
        {
            tmp.data.ProcessEvent(tmpMsg);
            tmp = tmp.next;
        }
        while (tmp != null);
    }
}
