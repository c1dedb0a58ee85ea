using UnityEngine;

/// <summary>
/// Scene UI state of another version of Distributemessages, where UI_UNABLE kept the native radar
/// from being called up. This version's Distributemessages.Globalstate has no such state, so
/// SkyDataManager's test against it never holds.
/// </summary>
public enum Scene_UIstate
{
    UI_UNABLE,      //UI不可用
}
