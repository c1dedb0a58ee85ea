/*
 * Scene whose static Instance is set in OnOpen; other classes use it to reach itemManager and to
 * run coroutines. OnOpen creates the ItemManager on this GameObject, and OnClose calls its
 * OnDestroy.
 */
using UnityEngine;
using DG.Tweening;

public class PhotoScene : Scene {

	private static PhotoScene instance;
	public static PhotoScene Instance
	{
		get{ return instance;}
	}

	public ItemManager itemManager;
	protected override void OnOpen()
	{
		instance = this;
		itemManager = new ItemManager (gameObject);
		FileConfig.createGameFile ();

	}

	protected override void OnShow()
	{
	}
	
	protected override void OnHide()
	{
	}
	
	protected override void OnClose()
	{
		itemManager.OnDestroy ();
	}
	
	protected override void OnPause(bool isPause)
	{
	}
    int j;
	void Update () {

    }

    private bool isCanvasGame;

}
