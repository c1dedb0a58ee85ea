using UnityEngine;

/// <summary>
/// Which ring a story came from: A the nearest (ring 1 and the newbie guide list, and a photo just
/// taken), B ring 2, C ring 3 (only nid and geo). A is 0, the value SkySceneManager tests as
/// (int)abc == 0 beside B; None, a story no ring request has marked, is taken as the nearest ring
/// too, so ItemStoryManager.ResetItemObj gives A and None cards (which fly, cell "A") their drag.
/// </summary>
public enum ABCstate
{
    A,          //第一圈
    B,          //第二圈
    C,          //第三圈
    None = A,   //未分类
}
