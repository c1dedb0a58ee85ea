using UnityEngine;

/// <summary>
/// Each manager owns MsgSpan consecutive ids, starting at a multiple of it.
/// </summary>
public class FrameTools
{

    /// <summary>
    /// 用作于分布式处理消息的时候，可以分配区间范围
    /// </summary>
    public const int MsgSpan = 3000;

}
