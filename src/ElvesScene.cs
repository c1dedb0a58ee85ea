/*
 * A Scene subclass whose only work is exposing the opened instance through a static property, plus
 * a class of string constants used as message names.
 */
using UnityEngine;
using UnityEngine.UI;

public class ElvesScene : Scene {


	private static ElvesScene instance;
	public static ElvesScene Instance {
		get { return instance; }
	}	
	protected override void OnOpen()
	{
		// Instance stays null until Open runs, and closing does not clear it, so it can still
		// refer to a closed scene.
		instance = this;
	}
	protected override void OnShow()
	{
        
	}
	protected override void OnHide()
	{

	}

	protected override void OnClose()
	{
        
	}
	protected override void OnPause(bool isPause)
	{
       
	}
    public Text tt;
    private void Update()
    {
   

    }

}



public class ElevsMessenger{

	public const string OpenFeatures = "OpenFeatures";
	public const string OffFeatures="OffFeatures";
	public const string DailyPhotoBack="DailyPhotoBack";
	public const string Load="Load";
	public const string StartSendPhoto="StartSendPhoto";

	public const string ClickElevs="ClickElevs";
	public  const string UPLOADgoldball="UPLOADgoldball";
	public const string Firstgoldball="Firstgoldball";



}
