using UnityEngine;

/// <summary>
/// State of the distribution (guide) manager in another version of Distributemessages, where a
/// "charge money" state kept the native indicator UI hidden. This version's
/// Distributemessages.Globalstate has no such state, so ItemStoryManager's test against it never
/// holds.
/// </summary>
public enum DISTRIBUTEMGSTATE
{
    Chargemoney,    //充值
}
