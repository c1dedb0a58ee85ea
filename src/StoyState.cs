using UnityEngine;

/// <summary>
/// A story's place in the refresh cycle of SkyDataManager: GroupingData marks each story of the
/// latest reply STOY_APPEND (new) or STOY_HAVE (known); once ItemStoryManager has sorted the cards,
/// DeleteABCitemDate marks every known story STOY_DELETE, so a story the next reply no longer
/// lists still carries it then: its card retires and its data is dropped.
/// </summary>
public enum StoyState
{
    STOY_APPEND,    //新增
    STOY_HAVE,      //已有
    STOY_DELETE,    //待删除
}
