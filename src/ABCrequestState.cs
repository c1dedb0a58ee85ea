using UnityEngine;

/// <summary>
/// The ring request SkyDataManager is waiting for; SkyHttp_public_geo_listA marks the stories of
/// its reply by it (A ring 1, B ring 2, C ring 3).
/// </summary>
public enum ABCrequestState
{
    A,      //请求第一圈
    B,      //请求第二圈
    C,      //请求第三圈
}
