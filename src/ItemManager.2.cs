/*
 * Holds message-name string constants and the manager state enum. Each name equals its value
 * except Scene_GetGps, whose value is "Scene_GetGPSback".
 */
using UnityEngine;

public static class ItemManagerMessage
{
	public const string Scene_FlyOnePhoto = "Scene_FlyOnePhoto";
	public const string Scene_FlyManyPhoto = "Scene_FlyManyPhoto";
	public const string Scene_Controlui = "Scene_Controlui";
	public const string Scene_Photograph = "Scene_Photograph";
	public const string Scene_GetGps = "Scene_GetGPSback";
	public const string Elvet_Controlui = "Elvet_Controlui";
	public const string Scene_Photograph_up = "Scene_Photograph_up";

};
public enum ItemManagerState
{
	MANAGER_UPDATE,
	MANAGER_GATHER,
	MANAGER_CLICK,
	MANAGET_PHOTOGRAPH,
	MANAGER_WAIT,
	MANAGER_PHOTOSTATE,
	MANAGER_ELVES,
};
