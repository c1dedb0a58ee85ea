/*
 * Test scene with two on-screen buttons. The first pauses cloud recognition, loads a random
 * creature's asset bundle and spawns it with a GiftObject in front of ElviLorManager's object. It
 * also schedules StopGift for 5 seconds later. The second button calls StopGift at once, which
 * destroys the creature and restarts cloud recognition.
 */
using UnityEngine;
using LitJson;

public class TestScene : Scene {
	public static TestScene instance;

	private GiftObject tmpGiftObject;

	protected override void OnOpen()
	{
		instance = this;
	}

	protected override void OnShow ()
	{

	}

	protected override void OnHide ()
	{
	}

	public void Update()
	{

	}
	protected override void OnClose ()
	{

	}

	protected override void OnPause (bool isPause)
	{
		Debug.Log ("OnPause TestScene");
	}

	void OnGUI()
	{
		if(GUI.Button(new Rect(10, 220, 200, 100), "发现"))
		{
			StartGift();
		}
		if(GUI.Button(new Rect(310, 220, 200, 100), "关闭"))
		{
			StopGift();
		}
	}

	public void StopGift()
	{
		Debug.Log("StopGift");
		// Also cancels a pending timed call, so a manual stop is not followed by a second one.
		CancelInvoke("StopGift");
		if(tmpGiftObject != null)
		{
			GameObject.Destroy(tmpGiftObject.gameObject);
		}
		tmpGiftObject = null;
		ElviLorManager.instance.cameraManager.StartCloudReco();
	}

	public void StartGift()
	{
		// Cancelling first means each press restarts the 5 second timer instead of stacking calls.
		CancelInvoke("StopGift");
		Invoke("StopGift", 5f);

		Debug.Log("StartGift");
		ElviLorManager.instance.cameraManager.StopCloudReco();

		string im = "ANDROID";
		if(Application.platform == RuntimePlatform.OSXEditor || Application.platform == RuntimePlatform.OSXPlayer)
		{
			im = "IOS";
		}
		// The int overload of Random.Range excludes its upper bound, so rad is 1 to 5 and type
		// stays 1, picking one of the five VIRTUAL entities.
		int rad = UnityEngine.Random.Range(1, 6);
		int type = 1;
		string entity_id_human = string.Empty;
		if(rad == 0)
		{
			entity_id_human = "TICKET_" + im + "_ONE";
			type = 2;
		}
		else if(rad == 1)
		{
			entity_id_human = "VIRTUAL_" + im + "_CAT";
		}
		else if(rad == 2)
		{
			entity_id_human = "VIRTUAL_" + im + "_CHICKEN";
		}
		else if(rad == 3)
		{
			entity_id_human = "VIRTUAL_" + im + "_FLYPIG";
		}
		else if(rad == 4)
		{
			entity_id_human = "VIRTUAL_" + im + "_MUMMY";
		}
		else if(rad == 5)
		{
			entity_id_human = "VIRTUAL_" + im + "_TIGERDRAGO";
		}

		// The bundle is requested by entity name with an empty download address and version "1";
		// the rest runs only when the loader calls back.
		ResourceManager.instance.LoadBundleFromSever(entity_id_human, string.Empty, delegate(AssetBundle assetbudle)
		{
			GameObject tmpGiftObject = null;
			try {
				tmpGiftObject = (GameObject)GameObject.Instantiate(assetbudle.LoadAsset("Coin_1") as GameObject);
			} catch (System.Exception) {
				
			}
			this.tmpGiftObject = tmpGiftObject.AddComponent<GiftObject>();
			this.tmpGiftObject.Init(assetbudle);
			this.tmpGiftObject.Type = 1;
			this.tmpGiftObject.entity_id_human = entity_id_human;

			this.tmpGiftObject.Show();

			GameObject parentGrr = new GameObject();
			parentGrr.transform.position = Vector3.zero;

			// The creature is placed 3 units in front of and 0.2 below ElviLorManager's object,
			// facing back toward it.
			this.tmpGiftObject.gameObject.transform.parent = ElviLorManager.instance.gameObject.transform;

			this.tmpGiftObject.gameObject.transform.localPosition = new Vector3(0f, -0.2f, 3f);
			this.tmpGiftObject.gameObject.transform.LookAt(new Vector3(0f, -0.2f, 0f));
			// Setting the parent keeps the world position, so the creature stays where it was
			// placed and no longer moves with ElviLorManager.
			this.tmpGiftObject.gameObject.transform.parent = parentGrr.transform;

		},"1");
	}

}
