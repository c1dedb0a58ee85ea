/*
 * Starts the app after the other managers exist. Start may replace the HTTP server URL with a
 * stored one, registers message handlers for photos, camera control, system parameters and state
 * changes, then sets up the cameras. It schedules additive scene loads for 1 and 3 seconds later
 * and asks for a gift list, whose entries are passed to ResourceManager for download. A photo
 * request takes one of two paths. On Android and iPhone it saves a screenshot as a PNG and polls
 * until the file is complete. In the Windows editor it reads the screen into a texture and writes
 * a JPG. Both paths then send the file path to the native side.
 */
using UnityEngine;
using System.Collections;
using LitJson;
using System;
using System.IO;
/// <summary>
/// Entry controller, created by ElviLorStartup after the other managers, so its Start can use their
/// instances.
/// </summary>
public class ElviLorManager : MonoBehaviour {

	/// <summary>
	/// Message key for ChangeState; senders pass a State value under this key.
	/// </summary>
	public const string ElviLor_State = "ElviLor_State";
  public Camera camera;//实际的环境摄像机
  public Camera UICamera; //2D ui UI摄像机
	/// <summary>
	/// Assigned only in Start, so it stays null until this component's Start has run; OpenCamera
	/// and GetGiftResourceList read it.
	/// </summary>
	public static ElviLorManager instance;

	/// <summary>
	/// AddScene reads this once, when its 3 s timer fires. A Sys_Parameter reply changes whether
	/// "Goldball" loads only if it is handled before then.
	/// </summary>
	private bool d3_break_egg_switch = true;//砸彩蛋开关

  public CameraManager cameraManager = new CameraManager();
  /// <summary>
  /// Stays false until the first OnGUI call, so that body runs once per component even though OnGUI
  /// can run several times a frame.
  /// </summary>
  private bool first;

	//小精灵提示框
	public string sprite_click_uri;
	/// <summary>
	/// An error reply leaves this true; otherwise it follows newbie_guide.sprite_switch in a
	/// successful Sys_Parameter reply.
	/// </summary>
	public bool sprite_switch = true;
	//当前状态//
	public State curState = State.Guide;

	/// <summary>
	/// Tracks the last value sent by ShowNativeUi; OpenNativeUi does not change it.
	/// </summary>
	public bool isNativeUIShow = true;

	public enum State{
		Guide,
		Run
	}

	void Start () {
		//初始化服务器

		//记录版本号
		PlayerPrefs.SetString("unity_version","unity 1.4.0_007");

		string baseURL = PlayerPrefs.GetString("native_baseURL");

		// PlayerPrefs.GetString returns an empty string for a missing key, so the default server
		// URL is kept unless a non-empty one was stored.
		if(baseURL!=null && baseURL!= string.Empty)
		{
			HttpConnection.instance.SERVER_URL = baseURL;
			NativeConnection.instance.Send_log(" SERVER_URL ="+HttpConnection.instance.SERVER_URL);
		}

    instance = this;

		Messenger.AddListener<JsonData>("Scene_Photograph",Photograph);
    Messenger.AddListener<JsonData>("Scene_ReSetCamera",OpenCamera);
    Messenger.AddListener<JsonData>("Sys_Parameter",Sys_Parameter);
		Messenger.AddListener<State>(ElviLor_State,ChangeState);

    Init();

		// The "gift_list" listener is registered before the request below goes out under the same
		// key.
		Messenger.AddListener<JsonData>("gift_list",GetGiftResourceList);
		string url = "/v1/game/gift/entity_list.json?scene_id_human=BREAK_EGG&page=0&page_rows=10&os="+ResourceManager.PlatformName;
		ConnectionManager.instance.SendMessage(ConnectionType.Http,"gift_list",url);
	}

  public void Init()
  {
    // UI参数
    UICamera = GameObject.Find("Camera2D").GetComponent<Camera>();
    ElviLorInputEvent.instance.SetUICamera(UICamera);

		//环境相机参数
		if (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.WindowsEditor
			||Application.platform == RuntimePlatform.OSXEditor)
		{
			// Only Android and the two editors get an environment camera here; on other platforms
			// camera stays null until a "3" camera message creates it.
			camera = cameraManager.CreateCamera();
			ElviLorInputEvent.instance.SetCamera(camera);
		}


		// Invoke finds the methods by name, so renaming AddScene1 or AddScene silently stops these
		// loads. The AR scenes load at 1 s and the game scene at 3 s.
		Invoke("AddScene1",1f);
		Invoke("AddScene",3f);
  }

	//加载ar相关的
	void AddScene1(){
		ScenesManager.instance.AddScene("Elves",ScenesManager.AddSceneType.Additive);
		ScenesManager.instance.AddScene("photo",ScenesManager.AddSceneType.Additive);
	}
	//加载游戏相关的
	void AddScene(){
		if(d3_break_egg_switch == true)
		{
			ScenesManager.instance.AddScene("Goldball",ScenesManager.AddSceneType.Additive);
		}
		
	}

  void Update () {
   
  }

	void OnGUI()
	{
		if(first == false)
		{
			first = true;
			// GetInt returns 0 for a missing key, so Scene_Start is sent only when GUIED2 was
			// stored as non-zero.
			if(PlayerPrefs.GetInt("GUIED2")!=0)
			{
				JsonData GUIED =new JsonData();
				GUIED["fun"] = "Scene_Start";
				ConnectionManager.instance.SendMessage(ConnectionType.Native,"Scene_Start",GUIED);
			}
		}
	}

	void ChangeState(State state)
	{
		// Run resumes input handling and Guide pauses it.
		if(state == State.Run)
		{
			curState = State.Run;
			ElviLorInputEvent.instance.Pause(false);
		}
		else if(state == State.Guide)
		{
			curState = State.Guide;
			ElviLorInputEvent.instance.Pause(true);
		}
	}

  void OpenCamera(JsonData jd)
  {
		
		//页面打开
		switch(jd["state"].ToString())
		{
		//相机reset
		case "1": 
			instance.cameraManager.cameraSettings.RestartCamera(Vuforia.CameraDevice.CameraDirection.CAMERA_DEFAULT);
			NativeConnection.instance.Send_log("ElviLorManager OpenCamera 1");
			break;
		//页面关闭
		case "2": 
			instance.cameraManager.cameraSettings.StopCamera();
			NativeConnection.instance.Send_log("ElviLorManager OpenCamera 2");
			break;
		//环境摄像机重启
		case "3":
			Debug.Log("camera state 3");
			if(camera ==null)
			{
				camera = cameraManager.CreateCamera();
				ElviLorInputEvent.instance.SetCamera(camera);
			}
			else
			{
				// On a rebuild the new camera is also passed to ElviLorInputEvent.
				cameraManager.DestroyCamera();
				camera = cameraManager.CreateCamera();
				ElviLorInputEvent.instance.SetCamera(camera);
			}
			
			break;
		}
  }

  void OnDestroy()
  {
    Messenger.RemoveListener<JsonData>("Scene_ReSetCamera",OpenCamera);
    Messenger.RemoveListener<JsonData>("Sys_Parameter",Sys_Parameter);
  }

	//show 指示器的显示（不包含拍照按钮）
	public void ShowNativeUi(bool show)
	{
		JsonData data = new JsonData();
		data["fun"] = "Scene_Controlui";
		JsonData sdata = new JsonData();
		// The native side gets "1" to show the indicators and "0" to hide them.
		if(show)
		{			
			sdata["value"] = "1";
			isNativeUIShow = true;
		}
		else
		{
			sdata["value"] = "0";
			isNativeUIShow = false;
		}
		data["data"] = sdata;
		ConnectionManager.instance.SendMessage(ConnectionType.Native,"Scene_Controlui",data);
	}

	//open 拍照按钮的显示
	//show 和 open的唯一区别就是show显示的是一个拍照按钮，open显示的是一个拍照和一个关闭按钮，最常用的还是show，因为我们还有右上角的关闭按钮
	public void OpenNativeUi(bool open)
	{
		JsonData data = new JsonData();
		data["fun"] = "Scene_Controlui";
		JsonData sdata = new JsonData();
		if(open)
		{			
			// "5" shows the photo and close buttons, "4" hides them, in the same Scene_Controlui
			// message shape that ShowNativeUi uses.
			sdata["value"] = "5";
		}
		else
		{
			sdata["value"] = "4";
		}
		data["data"] = sdata;
		ConnectionManager.instance.SendMessage(ConnectionType.Native,"Scene_Controlui",data);
	}

	//得到sys基础参数
	void GetSysParameter()
	{
    string url = "/v1/sys/get_sys_parameter.json";
    ConnectionManager.instance.SendMessage(ConnectionType.Http,"Sys_Parameter",url);
	}

  void Sys_Parameter(JsonData jd)
  {
		string json = jd.ToJson();
		Debug.Log("Sys_Parameter:"+json);
		// Any reply whose JSON text contains the quoted key "error" only resets sprite_switch; the
		// egg switch and sprite_click_uri keep their values.
		if(json.IndexOf("\"error\"")>-1)
		{
			sprite_switch = true;
			return;
		}

    // A ret_code other than "0" leaves every field unchanged.
    if((string)jd["ret_code"]=="0")
    {
	
      JsonData parameter = jd["parameter"];

			JsonData d3_break_egg = parameter["d3_break_egg"];
			string d3_break_egg_switch_s= d3_break_egg["switch"].ToString();
			// Any value other than exactly "enable" turns the egg scene off.
			if(d3_break_egg_switch_s == "enable")
			{
				
				Debug.Log("d3_break_egg_switch_s:"+d3_break_egg_switch_s);
				d3_break_egg_switch = true;
			}
			else
			{
				d3_break_egg_switch = false;
				
			}

			JsonData newbie_guide = parameter["newbie_guide"];
			sprite_click_uri = newbie_guide["sprite_click_uri"].ToString();
			if((string)newbie_guide["sprite_switch"] == "enable")
			{
				sprite_switch = true;
			}
			else
			{
				sprite_switch = false;
			}
    }
  }
	public void DebugShowReminder(string Dug)
	{
	}


	void GetGiftResourceList(JsonData jd)
	{
		if((string)jd["ret_code"]=="0")
		{
			jd = jd["result"];
			// The casts expect entity_id as a long, version as an int and the two other fields as
			// strings. LitJson throws on a mismatch, which ends the loop at that entry.
			for(int i=0;i<jd.Count;i++)
			{
				string entity_id = ((long)jd[i]["entity_id"]).ToString();
				string entity_id_human = (string)jd[i]["entity_id_human"];
				string dowload_all_uri = (string)jd[i]["dowload_all_uri"];
				string version = ((int)jd[i]["version"]).ToString();
				ResourceManager.instance.DownloadBundleFromSeverToLocal(entity_id_human,dowload_all_uri,version);
			}
		}
		else
		{
			instance.DebugShowReminder(jd["err_msg"].ToJson());
		}
	}

  public void Photograph(JsonData jd)
  {
    Request_photograph();
  }

  void Request_photograph()
  {
    // The folder is created on every platform, but only the JPG path writes into it.
    if (!Directory.Exists(FileConfig.GetPath("/paizhao")))
    {
      Directory.CreateDirectory(FileConfig.GetPath("/paizhao"));
    }

    // Android and iPhone use the screenshot path and the Windows editor uses the texture path;
    // other platforms start no capture.
    if(Application.platform == RuntimePlatform.Android)
    {
      StartCoroutine(photograph());
    }
		if(Application.platform == RuntimePlatform.IPhonePlayer)
		{
			StartCoroutine(photograph());
		}
    if (Application.platform == RuntimePlatform.WindowsEditor )
    {
			
      StartCoroutine(photograph_Android());
    }
  }

  IEnumerator photograph()
  {
    string file = Application.persistentDataPath + "/Screenshot.png";
    if (File.Exists(file))
    {
      // The old file is removed first, so the poll in BaocunJPG cannot accept a complete
      // screenshot left from an earlier capture.
      File.Delete(file);
    }
    yield return new WaitForSeconds(0f);
		// BaocunJPG polls persistentDataPath/Screenshot.png, so the file name here and there must
		// match.
		Application.CaptureScreenshot("Screenshot.png");
    StartCoroutine(BaocunJPG());
  }
  //实际效果，需跳转数据加载完毕
  IEnumerator BaocunJPG()
  {
    string PhotographTime = System.DateTime.Now.ToString();
    string file = Application.persistentDataPath + "/Screenshot.png";

		// It makes up to 201 checks, waiting 0.05 s after each failing one, which is about 10 s in
		// all. After that it sends the path whether or not the file is complete.
		int times = 0;
		bool isNotOk= true;
		while(isNotOk)
		{
			isNotOk  = isSaveFileNotOK(file);
			if(isNotOk)
			{
				yield return new WaitForSeconds(0.05f);
			}
			times ++;
			if(times>200)
			{
				break;
			}
		};

    JsonData jd = new JsonData();
    jd["fun"]="Scene_Photograph";
    JsonData data = new JsonData();
    data["url"] = file;
    jd["data"] = data;
    ConnectionManager.instance.SendMessage(ConnectionType.Native,"Scene_Photograph",jd);
  }

	/// <summary>
	/// Returns false only when the file's last eight bytes equal the fixed sequence below. A
	/// missing or locked file, or any other exception, returns true and so keeps the poll going.
	/// </summary>
	private bool isSaveFileNotOK(string file)
	{
		try
		{
			FileInfo fi = new FileInfo (file);  
			FileStream fs = new FileStream (file, FileMode.Open, FileAccess.ReadWrite); 
			// For a 100-byte file this reads bytes 92 to 99. A file shorter than 8 bytes gives a
			// negative position, which throws and is caught below.
			fs.Position = fi.Length - 8;
			byte[] reader = new byte[8]; 
			fs.Read (reader, 0, 8);
			fs.Close ();
			if(reader[0] == 0x49 &&
				reader[1] == 0x45 &&
				reader[2] == 0x4E &&
				reader[3] == 0x44 &&
				reader[4] == 0xAE &&
				reader[5] == 0x42 &&
				reader[6] == 0x60 &&
				reader[7] == 0x82
				)
			{
				return false;
			}
		}
		catch(Exception e)
		{
			Debug.LogError (e.ToString ());
		}
		return true;
	}
	//////////拍照部分/////////////////////////////////////////////////////////////
	IEnumerator photograph_Android()
	{
		// Waits for the end of the frame so ReadPixels reads a rendered frame.
		yield return new WaitForEndOfFrame();

		//创建Texture  
		Texture2D t = new Texture2D(Screen.width, Screen.height ,TextureFormat.RGB24,false);  
		
		//读取屏幕像素信息并存储为纹理数据  
		t.ReadPixels(new Rect(0, 0, Screen.width, Screen.height), 0, 0);  
		t.Apply(); 

		// Encoding and saving happen in a separate coroutine after the pixels are read.
		StartCoroutine(BaocunJPG_Android(t));

	}

	IEnumerator BaocunJPG_Android(Texture2D t ){
    byte[] Byte = t.EncodeToJPG();  
    // The texture is destroyed as soon as its bytes are encoded; it is not used after this.
    Destroy(t);
    string PhotographTime = System.DateTime.Now.ToString();  
    // The file name carries the current UTC tick count, so captures taken at different times get
    // distinct names.
    string filename =  FileConfig.GetPath("/paizhao")+"/sky_"+System.DateTime.Now.ToUniversalTime().Ticks+".jpg";
    File.WriteAllBytes(filename, Byte);

    yield return new WaitForSeconds(0f);
    JsonData jd = new JsonData();
    jd["fun"]="Scene_Photograph";
    JsonData data = new JsonData();
    data["url"] = filename;
    jd["data"] = data;
    // Sends the same message shape as the PNG path, with url pointing at the JPG.
    ConnectionManager.instance.SendMessage(ConnectionType.Native,"Scene_Photograph",jd);
  }
	 
}
