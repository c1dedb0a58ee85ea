using UnityEngine;

public enum ManagerID
{
    /// <summary>
    /// Bases are 3000 apart, so an enum built on one base can hold 2999 members before its values
    /// run into the next base.
    /// </summary>
    GameManager = 0,      //游戏逻辑

    UIManager = 3000,    //UI管理  开头（3001）

    AudioManager = 6000, //音频管理 开头（6001）

    NPCManager = 9000,   //NPC管理 开头（9001）

    CharactorManager = 12000,//精灵管理 开头 （12001）

    AssetManaager = 15000,  //资源管理 开头（15001）

    NetManager = 18000,   //网络管理 开头（18001）

    UIManagerTwo = 21000,    //UI管理  开头（21001)

    DistributManager = 24000,//UI管理  开头（24001）


}
