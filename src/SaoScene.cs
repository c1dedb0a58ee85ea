/*
 * Runs the scan flow for image targets, keyed by the target name passed in as id. SaoOK shows the
 * gift stored in allSaoIDs when TimeTools.IfSystemTimeIsNewDay is false for its give_time.
 * Otherwise GiveGift asks the server through ConnectionManager, and GiveGiftCallBack stores and
 * shows the reply. ShowGift loads the gift's asset bundle, attaches a SaoGift under the target and
 * records it in allGifts; SaoLost and DeleteGift remove it again. The static instance, set in
 * OnOpen, is how SaoGift and the trackable handler reach this scene. A native scan help prompt is
 * sent on the first show and once more after 30 seconds with no find.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;
using LitJson;
using Vuforia;

public class SaoScene : Scene
{
	public static bool isShow = false;
	private float enterTime = 0f;
	private float curTime = 0f;
	public bool isDebug = false;
	public bool needHelp = true;

	public static GameObject shibie;

	public Dictionary<string, JsonData> allSaoIDs = new Dictionary<string, JsonData>();
	public Dictionary<string, SaoGift> allGifts = new Dictionary<string, SaoGift>();

	public static SaoScene instance = null;

	private string id = string.Empty;
	private SaoTrackableEventHandler ImageTarget;

	private Animation tmpAnimation;
	private GameObject m_tmpObjUI;

	protected override void OnOpen()
	{
		instance = this;
	}

	protected override void OnShow ()
	{
		if(shibie == null){
			shibie = (GameObject)GameObject.Instantiate(Resources.Load("Sao/DownLoad"));
		}

		// GetInt returns 0 for a missing key, so the prompt is sent only on the first show; the
		// stored 1 then persists across sessions.
		if(PlayerPrefs.GetInt("Sao_Help") == 0)
		{
			notifyNativeScanHelp();
			PlayerPrefs.SetInt("Sao_Help", 1);
		}

		enterTime = Time.time;
		curTime = Time.time;
	}

	public void notifyNativeScanHelp()
	{
		JsonData data = new JsonData();
		data["fun"] = "Scene_Scanning_prompt";
		ConnectionManager.instance.SendMessage(ConnectionType.Native, "Scene_Scanning_prompt", data);
	}

	protected override void OnHide ()
	{
	}

	public void Update()
	{

		// curTime starts at Time.time in OnShow and grows by frame time only while isShow, so the
		// 30 seconds count shown time; needHelp makes the prompt fire once, and SaoOK clears it.
		if(needHelp && isShow)
		{
			curTime += Time.deltaTime;
			if(curTime - enterTime > 30f)
			{
				needHelp = false;
				notifyNativeScanHelp();
			}
		}
	}
	protected override void OnClose ()
	{
		ColseReminderKeep();

		if(shibie != null)
		{
			shibie.SetActive(false);
		}
		if(allGifts != null && allGifts.Count > 0)
		{
			foreach(KeyValuePair<string, SaoGift> kp in allGifts)
			{
				kp.Value.Delete();
			}
		}
	}

	protected override void OnPause (bool isPause)
	{
	}

	public void SaoLost(string id, SaoTrackableEventHandler ImageTarget)
	{
		ColseReminderKeep();
		DeleteGift (id);
	}

	public void DeleteGift(string id)
	{
		if(allGifts.ContainsKey(id))
		{

			SaoGift sg = allGifts[id];
			if(sg != null)
			{
				// An unopened type 2 gift shows its voucher panel on removal, so losing the target
				// before SaoGift.Red has run still reveals the credit.
				if(sg.Type == 2 && !sg.isFinish)
				{
					Red(sg.credit);
				}
				sg.Delete();

				allGifts.Remove(id);
			}
		}
	}

	public void SaoOK(string id, SaoTrackableEventHandler ImageTarget)
	{
		needHelp = false;
		this.ImageTarget = ImageTarget;

		Debug.Log("SaoScene: SaoOK id:" + id);
		// Debug mode skips the server and shows a locally built gift.
		if(isDebug)
		{
			Debug.Log("SaoScene: Test");
			Test(id);
		}
		else
		{
			if(allSaoIDs.ContainsKey (id))
			{
				Debug.Log("SaoScene: IsSaoAgain is true id:" + id);
				JsonData jd = allSaoIDs[id];
				string time = (string)jd["give_time"];

				if(TimeTools.IfSystemTimeIsNewDay(time))
				{
					Debug.Log("SaoScene: new Day is true:" + id);
					GiveGift(id);
				}
				else
				{
					Debug.Log("SaoScene: new Day is false:" + id);
					ShowGift(id, allSaoIDs[id]);
				}
			}
			else
			{
				Debug.Log("SaoScene: IsSaoAgain is false id:" + id);
				GiveGift (id);
			}
		}
	}

	public void Test(string id)
	{
		// Builds a gift shaped like the server reply; with rad at 0 it is a type 2 TICKET entity,
		// named with ANDROID unless running in an OSX editor or player.
		string im = "ANDROID";
		if(Application.platform == RuntimePlatform.OSXEditor || Application.platform == RuntimePlatform.OSXPlayer)
		{
			im = "IOS";
		}
		int rad = 0;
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

		JsonData file_lin = new JsonData();
		file_lin["ret_code"] = "0";
		file_lin["err_msg"] = "0";

		JsonData file = new JsonData();
		file["ret_code"] = "0";
		file["err_msg"] = "0";

		JsonData data = new JsonData();
		data["entity_id"] = 147081483010000002L;
		data["entity_id_human"] = entity_id_human;
		data["version"] = 3;
		data["dowload_all_uri"] = "http://www.gifts.example/";
		data["type"] = type;
		data["title"] = "sdfsd";
		data["credit"] = "9.2";

		JsonData gift = new JsonData();
		gift["gift_entity"] = data;
		gift["gift_id"] = 146094706630745668L;
		gift["give_time"] = "2016-08-02 15:24:03";
		gift["object_id"] = id;

		ShowGift(id, gift);
	}

	public void ShowGift(string id, JsonData gift)
	{
		Debug.Log("SaoScene: ShowGift 1");
		SaoTrackableEventHandler target = ImageTarget;

		// All fields are read now, before the asynchronous load, so edits made to gift after this
		// call do not change the shown model.
		string object_id = (string)gift["object_id"];
		string gift_id = ((long)gift["gift_id"]).ToString();
		string give_time = (string)gift["give_time"];
		JsonData gift_entity = gift["gift_entity"];
		string entity_id = ((long)gift_entity["entity_id"]).ToString();
		string entity_id_human = (string)gift_entity["entity_id_human"];
		string dowload_all_uri =((string)gift_entity["dowload_all_uri"]).ToString();
		string version = ((int)gift_entity["version"]).ToString();
		int type = (int)gift_entity["type"];
		string title = gift_entity["title"].ToString();
		string credit = (string)gift_entity["credit"];

		// The callback uses the local target captured above, so a later SaoOK that replaces
		// ImageTarget does not move this model to another target.
		ResourceManager.instance.LoadBundleFromSever(entity_id_human, dowload_all_uri, delegate(AssetBundle assetbudle)
		{
			Debug.Log("SaoScene: ShowGift 2");

			GameObject tmpGiftObject = null;


			tmpGiftObject = (GameObject)GameObject.Instantiate(assetbudle.LoadAsset("Coin_1") as GameObject);

			SaoGift sg = tmpGiftObject.AddComponent<SaoGift>();
			sg.Init(assetbudle);
			sg.id = id;
			sg.Type = type;
			sg.credit = credit;
			sg.entity_id_human = entity_id_human;

			Vector3 tmp = target.gameObject.transform.position;
			sg.gameObject.transform.parent = target.transform;
			sg.gameObject.transform.localPosition = Vector3.zero;
			sg.gameObject.transform.localScale = Vector3.one;
			// Turns the model toward the world vertical axis at the target's height.
			sg.gameObject.transform.LookAt(new Vector3(0f, tmp.y, 0f));

			sg.Show();
			target.curState = SaoTrackableEventHandler.State.SHOW;
			target.ShowShibie(false);

			// Any older gift for this id is removed first; adding sg before this call would make
			// DeleteGift destroy the new model.
			DeleteGift(id);
			if(!allGifts.ContainsKey(id))
			{
				allGifts.Add(id, sg);
			}
		},version);
	}

	public void ChangeRed(JsonData gift)
	{
		JsonData gift_entity = gift["gift_entity"];
		int type = (int)gift_entity["type"];

		// Only type 2 is changed: it becomes type 1 with VIRTUAL_ANDROID_CHICKEN or
		// VIRTUAL_IOS_CHICKEN, since rad is fixed at 2. The JsonData is edited in place, so the
		// caller's stored gift carries the change.
		if(type == 2)
		{
			gift_entity["type"] = 1;
			string im = "ANDROID";
			if(Application.platform == RuntimePlatform.OSXEditor || Application.platform == RuntimePlatform.OSXPlayer)
			{
				im = "IOS";
			}
			string entity_id_human = string.Empty;
			int rad = 2;
			if(rad == 1)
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
			gift_entity["entity_id_human"] = entity_id_human;
		}
	}
		
	public void GiveGift(string id)
	{
		// The callback reads these fields to know which target asked. Each reply sets them back to
		// the id and target of its own request first.
		this.id = id;
		SaoTrackableEventHandler target = ImageTarget;
		JsonData data = new JsonData();
		data["event"] = "Native_Http";
		data["fun"] = "GiveGift";
		data["type"] = 1;
		data["userinfo"] = 1;
		data["url"] = "v1/game/scan/give.json";

		JsonData d0 = new JsonData();
		d0["key"] = "count";
		d0["value"] = "1";

		JsonData d1 = new JsonData();
		d1["key"] = "scene_id_human";
		d1["value"] = "IMAGE_IDENTIFY_SCAN";

		JsonData d2 = new JsonData();
		d2["key"] = "object_id";
		d2["value"] = id;

		JsonData d3 = new JsonData();
		d3["key"] = "os";
		d3["value"] = ResourceManager.PlatformName;

		// The request data is a list of key and value objects; object_id carries the scanned
		// target name.
		JsonData d = new JsonData();
		d.Add(d0);
		d.Add(d1);
		d.Add(d2);
		d.Add(d3);

		data["data"] = d;
		ConnectionManager.instance.SendMessage(ConnectionType.Native_Http,"GiveGift",data,jd => { this.id = id; ImageTarget = target; GiveGiftCallBack(jd); });
	}

	public void GiveGiftCallBack(JsonData jd)
	{
		int err_msg = 0;
		bool isShow = false;
		string ret_code = (string)jd["ret_code"];
		string err_msgstr = (string)jd["err_msg"];

		int ret_code2 = 0;
		// TryParse leaves 0 on an unreadable code, and 0 passes the greater than -1 test, so for
		// example a ret_code of "ok" counts as success.
		int.TryParse(ret_code, out ret_code2);
		if(ret_code2 > -1)
		{
			// The debug messages report the outer code as native and the inner data code as
			// server; both must pass before the gift is read.
			JsonData data = jd["data"];
			string serverCode = (string)data["ret_code"];
			string msg = (string)data["err_msg"];

			int serverCode2 = 0;
			int.TryParse(serverCode, out serverCode2);

			if(serverCode2 > -1)
			{
				PlayerPrefs.SetInt("Sao_First", 1);
				ElviLorManager.instance.cameraManager.StopCloudReco();

				JsonData result = data["result"];
				JsonData gift = result["gift"];
				string object_id = (string)gift["object_id"];
				JsonData counter = result["counter"];

				JsonData gift_entity = gift["gift_entity"];
				string title = gift_entity["title"].ToString();
				int type = (int)gift_entity["type"];

				int give_count = (int)counter["give_count"];

				// On the first give, ShowGift reads the gift before ChangeRed edits it, so a type
				// 2 gift appears as itself. On later gives ChangeRed runs first, so a type 2 gift
				// appears as a type 1 chicken. Either way allSaoIDs stores the edited gift.
				if(give_count == 1)
				{
					ShowReminderKeep(type, title);
					ShowGift(id, gift);
					ChangeRed(gift);
				}
				else
				{
					ChangeRed(gift);
					ShowGift(id, gift);
				}

				// Replaces any earlier entry, so a later SaoOK for this id can show it again
				// without a request.
				if(allSaoIDs.ContainsKey(id))
				{
					allSaoIDs.Remove(id);
				}
				allSaoIDs.Add(id, gift);
			}
			else
			{
				ElviLorManager.instance.DebugShowReminder("ret_code sever:" + serverCode2);

				UIManager.instance.reminder.ShowReminder(msg, 3f);
			}
		}
		else
		{
			ElviLorManager.instance.DebugShowReminder("ret_code native:" + ret_code2);

			UIManager.instance.reminder.ShowReminder(err_msgstr,3f);
		}
	}

	public void ShowReminderKeep(int i, string title = "")
	{
		// Values other than 1 and 2 show nothing.
		switch (i) {
		case 1:
			UIManager.instance.reminder.ShowReminderKeep("发现了一个" + title + "!");
			break;
		case 2:
			UIManager.instance.reminder.ShowReminderKeep("发现了一个红包~");
			break;
		}
	}

	public void ColseReminderKeep()
	{
		UIManager.instance.reminder.ColseReminderKeep(-1);
	}

	public IEnumerator Alert()
	{
		yield return new WaitForSeconds (3f);
		UIManager.instance.reminder.ShowReminder ("红包已收入\"我的-我的代金券\"， 可用于兑换礼品~",5f);
	}


	/// <summary>
	/// Shows the same voucher panel as SaoGift.Red, but moves no model and schedules no close.
	/// </summary>
	private void Red(string credit)
	{
		m_tmpObjUI = (GameObject)GameObject.Instantiate (Resources.Load ("UI/GodballUI/Vouchers"));
		m_tmpObjUI.transform.SetParent (UIManager.instance.g.transform);
		m_tmpObjUI.GetComponent<RectTransform> ().localPosition = Vector3.zero;
		m_tmpObjUI.GetComponent<RectTransform> ().localScale = Vector3.one;
		m_tmpObjUI.transform.FindChild ("Text1").GetComponent<Text> ().text = credit;
		tmpAnimation = m_tmpObjUI.GetComponent<Animation> ();
		tmpAnimation.Play ("VouchersIn");

		instance.StartCoroutine (instance.Alert());
	}
}
