using UnityEngine;

/// <summary>
/// What a card (ItemStory) is doing: SURVIVAL when made or reused, HAVE when the latest reply still
/// lists its story, DIE when it waits in the reuse queue, DELETE when it is taken out.
/// </summary>
public enum Itemstoy_state
{
    ITEMSTOY_SURVIVAL,  //存活
    ITEMSTOY_HAVE,      //已有
    ITEMSTOY_DIE,       //死亡
    ITEMSTOY_DELETE,    //删除
}
