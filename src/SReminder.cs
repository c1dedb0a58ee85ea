using UnityEngine;
using Elvilor.Engine;

 /// <summary>
 /// Base reminder; Show does nothing here.
 /// </summary>
 public class SReminder :MonoBehaviour
 {
    /// <summary>
    /// 显示
    /// </summary>
    /// <param name="message">消息内容</param>
    public virtual void Show(string message)
    {

    }
}
