using UnityEngine;
using Elvilor.Engine;
using XLua;

namespace Elvilor.UI
{
    /// <summary>
    /// Base loading screen; subclasses supply Show, Hide and progress display.
    /// </summary>
    [LuaCallCSharp(GenFlag.No)]
    public class SLoading : MonoBehaviour, ElvilorUI, SkyObject
    {

        protected virtual void Awake()
        {
        }

        /// <summary>
        /// 打开
        /// </summary>
        public virtual void Show()
        {

        }

        /// <summary>
        /// 关闭
        /// </summary>
        public virtual void Hide()
        {

        }

        /// <summary>
        /// 设置进度
        /// </summary>
        /// <param name="all_progress">总进度</param>
        /// <param name="item_progress">当前子项进度 ,默认为0， 不会 改变 总进度</param>
        public virtual void SetProgress(float all_progress, float item_progress = 0)
        {
        }

        /// <summary>
        /// Null means no prefab problem was found.
        /// </summary>
        public string TestPrefab()
        {
            return null;
        }
    }
}
