/*
 * Runs the gold-egg scene: it decides when a gift egg appears, fetches gift data and builds eggs
 * from asset bundles. OnOpen reads the last egg time from PlayerPrefs. On a new day it creates an
 * egg; otherwise, after a delay, it asks the native layer for the player's gifts. Update checks
 * for a day change every 10 seconds and OnPause does so on resume; both delete expired eggs and
 * create a new one. UpdateGiftCallBack starts one staggered CreateGiftAndGoldBall per gift, which
 * loads the gift bundle, then the Egg bundle, and only then adds the egg to
 * goldballManager.m_goldball.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Text;
using System.Security.Cryptography;
using System;
using System.Collections;
using LitJson;
using System.Linq;

public class GoldballScene : Scene
{
	/// <summary>
	/// Set in OnOpen, so Instance returns null until the scene has opened.
	/// </summary>
	private static GoldballScene instance;

	public GoldballManager goldballManager;
	public string lastGoldBallCreateTime = string.Empty;
	/// <summary>
	/// Holds the string flag stored under "shareGoldball"; CreateGiftAndGoldBall compares it with
	/// "1".
	/// </summary>
	string share = "0";
	public string aa=string.Empty;
	public string type=string.Empty;
	public string e=string.Empty;

	/// <summary>
	/// Time of the last day-change check; Update compares it against the clock to spot midnight.
	/// </summary>
	DateTime lastDataTime;
	/// <summary>
	/// Seconds gathered since the last check; Update resets it once it reaches TIMEOUT_TIME, giving
	/// one day-change check every 10 seconds.
	/// </summary>
	private float newTime;
	private const int TIMEOUT_TIME = 10;

	public static GoldballScene Instance
	{
		get
		{
			return instance;
		}
	}

	protected override void OnOpen()
	{
		//修改镜头角度
		if (Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.Android)
		{
			// On phones only, the camera rig is tilted 50 degrees about X.
			ElviLorManager.instance.gameObject.transform.Rotate(new Vector3(50, 0, 0));
			
		}
		// Assigned before any listener or coroutine starts, so their callbacks can reach the scene
		// through Instance.
		instance = this;

		goldballManager = new GoldballManager();

		lastDataTime = DateTime.Now;
		// GetString returns an empty string when the key was never saved, so empty means no egg
		// has been created yet.
		lastGoldBallCreateTime = PlayerPrefs.GetString("lastGoldBallCreateTime");
		Debug.LogWarning(" lastGoldBallCreateTime:" + lastGoldBallCreateTime);

		// First egg after the guide: no stored time and GUIED2 set to 1 yields an empty egg
		// instead of a gift egg.
		if (lastGoldBallCreateTime == string.Empty && PlayerPrefs.GetInt("GUIED2") == 1)
		{
			goldballManager.CreateEmptyGoldball();
		}
		//先判断是不是新的一天
		//是新的一天--》创建金蛋，并等到下一个逻辑
		//不是新的一天 --》不用创建金蛋，等到下一个逻辑
		if (lastGoldBallCreateTime != string.Empty && TimeTools.IfSystemTimeIsNewDay(lastGoldBallCreateTime))
		{
			CreateGoldBall(0);
		}

		// 为了先显示蛋，在更新礼物
		else if (lastGoldBallCreateTime != string.Empty && !TimeTools.IfSystemTimeIsNewDay(lastGoldBallCreateTime))
		{
			// When no time is stored, neither this branch nor the one above runs, so no personal
			// gift list is requested on open.
			StartCoroutine(UpdateGift());
		}
		// Registered before the request below is sent, so the "gift_list" reply is routed to
		// GetGiftResourceList.
		Messenger.AddListener<JsonData>("gift_list", GetGiftResourceList);
		// Asks for the first page of at most 10 gift entities for the BREAK_EGG scene, tagged with
		// the current platform name.
		string obj = "/v1/game/gift/entity_list.json?scene_id_human=BREAK_EGG&page=0&page_rows=10"+"&os="+ResourceManager.PlatformName;
		ConnectionManager.instance.SendMessage(ConnectionType.Http, "gift_list", obj);

		Messenger.AddListener(GoldballEvent.GUIDE_OK, guide_ok);
		Messenger.AddListener(GoldballEvent.PHOTO_UP_OK, photo_up_ok);
		// Loads share from PlayerPrefs; if nothing was saved it becomes an empty string, not the
		// "0" set at declaration.
		GetShare();
	}

	//记录最后产生金蛋时间
	public void SetLastGoldBallCreateTime(string time)
	{
		lastGoldBallCreateTime = time;
		// Persisted so that the next OnOpen and the day-change checks compare against this time.
		PlayerPrefs.SetString("lastGoldBallCreateTime", lastGoldBallCreateTime);
	}

	//记录是否需要分享
	public void SetShare(string needShare)
	{
		share = needShare;
		PlayerPrefs.SetString("shareGoldball", needShare);
	}

	public string GetShare()
	{
		share = PlayerPrefs.GetString("shareGoldball");
		return share;
	}
	public void OnGUI()
	{
	}

	protected override void OnShow()
	{
	}

	protected override void OnHide()
	{
	}

	protected override void OnClose()
	{
		Debug.Log("GoldballScene OnClose! lastGoldBallCreateTime: " + lastGoldBallCreateTime);
	}

	protected override void OnPause(bool isPause)
	{
		Debug.Log("OnPause:" + isPause);
		// Only on resume. Resetting lastDataTime keeps Update from handling the same day change a
		// second time after this handler has done it.
		if (!isPause)
		{
			lastDataTime = DateTime.Now;
			// Expired eggs are removed only if some exist; the new egg below is created whether or
			// not any were removed.
			if (goldballManager.m_goldball.Count > 0 && lastGoldBallCreateTime != string.Empty && TimeTools.IfSystemTimeIsNewDay(lastGoldBallCreateTime))
			{
				Debug.LogWarning("new day from puase, delete all goldball");
				goldballManager.DeleteAllExpired();
			}
			if (lastGoldBallCreateTime != string.Empty && TimeTools.IfSystemTimeIsNewDay(lastGoldBallCreateTime))
			{
				ElviLorManager.instance.DebugShowReminder("判断是一个新的一天，创建一个金蛋");
				CreateGoldBall(1);
			}
		}
	}

	void Update()
	{
		newTime += Time.deltaTime;
		if (newTime >= TIMEOUT_TIME)
		{
			newTime = 0;
			// lastDataTime is refreshed after every check, so a single midnight crossing is
			// handled once.
			if (TimeTools.IfSystemTimeIsNewDay(lastDataTime))
			{
				Debug.LogWarning("new day on run, delete all goldball");
				goldballManager.DeleteAllExpired();
				if (lastGoldBallCreateTime != string.Empty && TimeTools.IfSystemTimeIsNewDay(lastGoldBallCreateTime))
				{
					ElviLorManager.instance.DebugShowReminder("判断是一个新的一天，创建一个金蛋");
					CreateGoldBall(2);
				}
			}
			lastDataTime = DateTime.Now;
		}
		// Key X builds a fixed response in the shape the server sends, {ret_code, err_msg,
		// data:{ret_code, err_msg, result:{gift, counter, share}}}, and feeds it to
		// GiveGiftCallBack.
		if (UnityEngine.Input.GetKeyDown(KeyCode.X))
		{
			JsonData data1 = new JsonData();
			data1 ["ret_code"] = "0";
			data1 ["err_msg"] = "0";

			JsonData jd = new JsonData();
			jd ["ret_code"] = "0";
			jd ["err_msg"] = "0";
			JsonData result = new JsonData();

			JsonData gift_entity1 = new JsonData();

            gift_entity1["entity_id"] = 147081483010000002L;
            gift_entity1["entity_id_human"] = "VIRTUAL_ANDROID_TIGERDRAGO";
            gift_entity1["version"] = 1;
            gift_entity1["dowload_all_uri"] = "http://www.gifts.example/";
            gift_entity1["type"] = 1;
            gift_entity1["title"] = "sdfsd";
            gift_entity1["credit"] = "9.2";

            JsonData gift = new JsonData();
            gift["gift_entity"] = gift_entity1;
            gift["gift_id"] = 146094706630745668L;


            gift["give_time"] = "2016-08-02 15:24:03";
            gift["give_type"] = 1;
  

            result["gift"] = gift;
            JsonData counter=new JsonData();
            counter["time"] = "1";
            result["counter"] = counter;

            JsonData share = new JsonData();
            share["time"] = "1";
            result["share"] = share;
            jd["result"] = result;

			data1 ["data"] = jd;

			goldballManager.GiveGiftCallBack(data1);

		}
		// Key A creates a type 1 egg directly and Key Z an empty one, both without the guide check
		// in CreateGoldBall.
		if (UnityEngine.Input.GetKeyDown(KeyCode.A))
		{
			goldballManager.CreateGoldball(1);

		}
		if (UnityEngine.Input.GetKeyDown(KeyCode.Z))
		{
            goldballManager.CreateEmptyGoldball();

		}
	}
	/// <summary>
	/// type is only logged: 0 comes from OnOpen, 1 from resume and 2 from the Update check. While
	/// GUIED2 reads 0 (also its value when the key was never stored), no egg is created.
	/// </summary>
	public void CreateGoldBall(int type)
	{
		if (PlayerPrefs.GetInt("GUIED2") == 0)
		{
			Debug.Log("引导过程中不会创建金蛋，来自：" + type);
		}
		else
		{
			Debug.Log("创建金蛋，来自："+type);
			goldballManager.CreateGoldball(1);
		}
	}

	void guide_ok()
	{
		goldballManager.CreateEmptyGoldball();
	}

	void photo_up_ok()
	{
		// IfCanUpload decides whether the upload limit still allows a type 2 egg.
		if(goldballManager.IfCanUpload())
		{
			ElviLorManager.instance.DebugShowReminder("创建一个上传照片的蛋");
			goldballManager.CreateGoldball(2);
		}
		else
		{
			ElviLorManager.instance.DebugShowReminder("上传照片创建蛋已经到次数了");
		}
	}


	IEnumerator UpdateGift(){
		
		// The 3-second wait lets eggs already on screen show before the gift request goes out.
		yield return new WaitForSeconds(3f);
		Debug.Log("---发送 请求 Native UpdateGift");
		JsonData jd = new JsonData();
		jd["event"] = "Native_Http";
		jd["fun"] = "UpdateGift";
		jd["type"] = 1;
		jd["userinfo"] = 1;
		// The native layer performs the request. Its query parameters travel as an array of {key,
		// value} objects: status 0, page 0, 10 rows.
		jd["url"] = "v1/game/gift/myself_gift_list.json";
		JsonData data1 = new JsonData();
		data1["key"] = "status";
		data1["value"] = "0";
		JsonData data2 = new JsonData();
		data2["key"] = "page";
		data2["value"] = "0";
		JsonData data3 = new JsonData();
		data3["key"] = "page_rows";
		data3["value"] = "10";
		JsonData data = new JsonData();
		data.Add(data1);
		data.Add(data2);
		data.Add(data3);
		jd["data"] = data;

		ConnectionManager.instance.SendMessage(ConnectionType.Native_Http,"UpdateGift",jd,UpdateGiftCallBack);
	}

	/// <summary>
	/// call back
	/// </summary>
	/// <param name="jd">Jd.</param>
	public   void UpdateGiftCallBack(JsonData jd)
	{
		// Two return codes are checked: the outer one from the native layer, then data.ret_code
		// from the server. Only a negative value counts as failure, and a code that doesn't parse
		// leaves the value at 0.
		string ss = (string)jd["ret_code"];
		int retCode=-1;
		int.TryParse (ss, out retCode);
		if (retCode>-1) {
			JsonData jk = jd ["data"];
			string st = (string)jk ["ret_code"];
			int retCodeServer=-1;
			int.TryParse (st, out retCodeServer);
			if (retCodeServer > -1) {
				JsonData jl = jk ["result"];
				JsonData gifts = jl ["gifts"];

				JsonData counter=jl["counter"];
				// Counter and share data go to the manager before any egg coroutine starts.
				goldballManager.SetCounter (counter);

				JsonData share = jl ["share"];
				goldballManager.SetShare (share);
				 //创造礼物
				for (int i = 0; i < gifts.Count; i++)
				{
					// Each gift gets its own coroutine, delayed by its index: gift 0 at once, gift
					// 2 after 10 seconds.
					StartCoroutine(CreateGiftAndGoldBall(gifts[i],i));
					
				}
    
			} else {
				ElviLorManager.instance.DebugShowReminder ("ret_code sever:" + retCodeServer);
			}
		} else {
			
			ElviLorManager.instance.DebugShowReminder ("ret_code native:"+retCode);

		}
	}
	/// <summary>
	/// 创建金蛋
	/// </summary>
	public IEnumerator CreateGiftAndGoldBall(JsonData jd,int index){
        // Waits 5 × index seconds, e.g. 15 seconds for index 3.
        yield return new WaitForSeconds(5*index);
        // Capacity is the number of slots in poss. m_goldball grows only after both bundle loads
        // finish.
        if (goldballManager.m_goldball.Count < goldballManager.poss.Length)
		{
			GodballStructure tmpGodballStructure = new GodballStructure();
            tmpGodballStructure.gift_id = ((long)jd ["gift_id"]).ToString();
            tmpGodballStructure.CreateTime = (string)jd ["give_time"];
            // Each gift overwrites the saved creation time, so the last gift processed sets the
            // time used for the next day check.
            SetLastGoldBallCreateTime (tmpGodballStructure.CreateTime);
            tmpGodballStructure.type = (int)jd ["give_type"];
            if (tmpGodballStructure.type == 3 && share == "1")
            {//如果是接高分的蛋 并且分享次数为1 则显示分享的蛋
                tmpGodballStructure.type = 4;
            }
			JsonData gift_entity=jd["gift_entity"];
			string entity_id = ((long)gift_entity["entity_id"]).ToString();
			string entity_id_human =(string)gift_entity["entity_id_human"];
			string address = ((string)gift_entity ["dowload_all_uri"]).ToString();
			string version =((int)gift_entity["version"]).ToString();
			tmpGodballStructure.entity_id = entity_id;
			// The gift bundle is fetched by entity_id_human from its download address at the given
			// version. In its callback the "Coin_1" gift object is built and filled from
			// gift_entity, then the Egg bundle is loaded from StreamingAssets.
			ResourceManager.instance.LoadBundleFromSever(entity_id_human,address,(AssetBundle assetbudle)=>{
				tmpGodballStructure.gif=goldballManager.CreateGift (assetbudle, "Coin_1");
				tmpGodballStructure.gif.Type=(int) gift_entity["type"];
				tmpGodballStructure.gif.Title = gift_entity["title"].ToString();
				tmpGodballStructure.gif.credit = (string)gift_entity["credit"];
				tmpGodballStructure.gif.entity_id_human=entity_id_human;
				ResourceManager.instance.LoadBundleFromStreamingAssets ("Egg",(AssetBundle assetbudle1)=>{
					tmpGodballStructure.goldball=goldballManager.Goldball(assetbudle1,"Egg");
					tmpGodballStructure.goldball.Show();
					// Added last, so an egg whose bundle load never calls back never enters the
					// list.
					goldballManager.m_goldball.Add(tmpGodballStructure);
				});
			},version);
		}else {
            ElviLorManager.instance.DebugShowReminder("蛋的数量多于" + goldballManager.poss.Length+",不能再添加了");
		}
	}


    /// <summary>
    /// Handles the "gift_list" reply. When ret_code is "0" it queues a local download of every
    /// listed bundle by name, address and version; otherwise it shows err_msg as JSON text.
    /// </summary>
    private void GetGiftResourceList(JsonData message)
    {
        if((string)message["ret_code"] == "0")
        {
            message = message["result"];
            for (int i = 0; i < message.Count;i++ )
            {
                string entity_id = ((long)message[i] ["entity_id"]).ToString();
                string entity_id_human = (string)message[i]["entity_id_human"];
                string address = (string)message[i]["dowload_all_uri"];
                string version = ((int)message[i] ["version"]).ToString();
                ResourceManager.instance.DownloadBundleFromSeverToLocal(entity_id_human, address, version);
            }
        }
        else
        {
            ElviLorManager.instance.DebugShowReminder(message["err_msg"].ToJson());
        }
       

    }

}
