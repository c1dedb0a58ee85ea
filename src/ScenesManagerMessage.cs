/*
 * Messenger names: ScenesManager listens on Scene_State and rebroadcasts Scene_Mode.
 */
using UnityEngine;

public class ScenesManagerMessage {
    
	public const string Scene_State = "Scene_getState";   //通current scene给ScenesManager发的消息

    public const string Scene_Mode = "Scene_Mode";         //子场景广播的消息

}
