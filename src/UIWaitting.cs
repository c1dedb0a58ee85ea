/*
 * Waiting-indicator panel that leaves Awake and TestPrefab entirely to SWaitting, returning the
 * base result unchanged.
 */
using UnityEngine;
using Elvilor.Engine;

/// <summary>
/// 等待符界面（UIWaitting => ui_Waitting）
/// </summary>
public class UIWaitting : SWaitting
{
    #region 变量
    #endregion

    #region 函数方法
    protected override void Awake()
    {
        base.Awake();
    }

    public override string TestPrefab()
    {
        string f1 = base.TestPrefab();
        return f1;
    }    
    #endregion

    #region 函数引用
    #endregion
}
