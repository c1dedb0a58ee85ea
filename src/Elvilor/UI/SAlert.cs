using Elvilor.Engine;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using XLua;

namespace Elvilor.UI
{
    /// <summary>
    /// Base alert; subclasses supply the UI. Here every method is a no-op.
    /// </summary>
    [LuaCallCSharp(GenFlag.No)]
    public class SAlert : MonoBehaviour, ElvilorUI, SkyObject
    {
        /// <summary>
        /// 显示弹出框
        /// </summary>
        /// <param name="message"></param> 消息内容
        /// <param name="button_name_enter"></param> 确认按钮显示内容
        /// <param name="callback_enter"></param> 确认按钮回调函数
        /// <param name="button_name_cancel"></param> 取消按钮显示内容
        /// <param name="callback_cancel"></param> 取消按钮回调函数
        /// <param name="button_name_exit"></param> 关闭按钮显示内容
        /// <param name="callback_exit"></param> 关闭按钮回调函数
        /// <param name="title"></param> 标题
        /// <returns></returns>
        public virtual int Show(string message, string button_name_enter, UnityEngine.Events.UnityAction callback_enter = null,
            string button_name_cancel = null, UnityEngine.Events.UnityAction callback_cancel = null,
            string button_name_exit = null, UnityEngine.Events.UnityAction callback_exit = null,
            string title = null)
        {
            // Returns the window id that Hide takes; the base implementation always returns 0.
            return 0;
        }

        /// <summary>
        /// 隐藏指定ID的窗口
        /// </summary>
        /// <param name="id"></param>
        public virtual void Hide(int id)
        {

        }

        /// <summary>
        /// 设置ok按钮监听回调
        /// </summary>
        /// <param name="callback">回调</param>
        public virtual void SetOnClickOKCallback(UnityEngine.Events.UnityAction callback) { }

        /// <summary>
        /// 设置cancel按钮监听回调
        /// </summary>
        /// <param name="callback">回调</param>
        public virtual void SetOnClickCancelCallback(UnityEngine.Events.UnityAction callback) { }

        /// <summary>
        /// 设置exit按钮监听回调
        /// </summary>
        /// <param name="callback">回调</param>
        public virtual void SetOnClickExitCallback(UnityEngine.Events.UnityAction callback) { }

        /// <summary>
        /// 清除所有窗口
        /// </summary>
        public virtual void RemoveAll() { }

        /// <summary>
        /// Null means the prefab check passed; subclasses return a message text on failure.
        /// </summary>
        public virtual string TestPrefab() { return null; }

    }
}
