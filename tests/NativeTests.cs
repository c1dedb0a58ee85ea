using System.Collections.Generic;
using System.IO;
using StandIn;
using UnityEngine;
using Xunit;

/// <summary>
/// The native messages and the guide as the Sky scene holds them: ConfigManager and
/// SkyNativeManager (the native app's Java side is a hook that records each call), the message
/// centre, the story loading (HTTPManager, SkyDataManager), SkySceneManager (with UpdateHttp and
/// SKY_gps), the main UI plan and the guide switch (Distributemessages), with what the host builds
/// of the scene (host/SkyScene.cs and host/GuideScene.cs: the prefabs, the guide's canvas with its
/// panels and buttons, the NPC with the "jingling" model the switch shows, and the panels' owners).
/// The stand-in server answers the guide switch request (and the stories, once a test writes them).
/// Each test builds the scene afresh, and leaves no native app and no guide settings behind.
/// </summary>
public class NativeTests : System.IDisposable
{
    static readonly string Root = Path.Combine(Path.GetTempPath(), "native-tests-" + System.Guid.NewGuid().ToString("N"));
    static readonly string Www = Path.Combine(Root, "www");
    static readonly StandInServer Server;
    /// <summary>The Java calls the app made, as "method args".</summary>
    static readonly List<string> Calls = new List<string>();
    /// <summary>What getImageByte answers.</summary>
    static byte[] imageBytes;

    static NativeTests()
    {
        Directory.CreateDirectory(Path.Combine(Www, "v1/sys"));
        // The run's own folders, unless another test class has set them already.
        foreach (string name in new[] { "UNITY_DATA_PATH", "UNITY_PERSISTENT_DATA_PATH" })
            if (string.IsNullOrEmpty(System.Environment.GetEnvironmentVariable(name)))
                System.Environment.SetEnvironmentVariable(name, Path.Combine(Root, name));
        Server = new StandInServer(Www);
    }

    public void Dispose()
    {
        AndroidJavaObject.nativeCall = null;
        PlayerPrefs.DeleteKey("GUIED2");
        PlayerPrefs.DeleteKey("UPLOAD2");
    }

    /// <summary>Records the messages a manager hands it.</summary>
    class Probe : MonoBase
    {
        public List<ushort> heard = new List<ushort>();
        public override void ProcessEvent(MsgBase tmpMsg) { heard.Add(tmpMsg.msgId); }
    }

    /// <summary>Builds the scene; the guide switch asks the server at the first frame and gets spriteSwitch.</summary>
    static void Scene(string spriteSwitch, int guided = 0, int uploaded = 0, string server = null)
    {
        File.WriteAllText(Path.Combine(Www, "v1/sys/get_sys_parameter.json"), "{\"ret_code\":\"0\",\"parameter\":{\"newbie_guide\":{\"sprite_switch\":\""
            + spriteSwitch + "\",\"sprite_click_uri\":\"" + Server.BaseUrl + "shop\"}}}");
        PlayerPrefs.SetInt("GUIED2", guided);
        PlayerPrefs.SetInt("UPLOAD2", uploaded);
        TestEngine.FreshStart();
        lock (Calls) Calls.Clear();
        AndroidJavaObject.nativeCall = (cls, method, args) =>
        {
            lock (Calls) Calls.Add(method + " " + string.Join(" ", args));
            return method == "getInstance" ? cls : method.StartsWith("get:") ? method.Substring(4) : method == "getImageByte" ? imageBytes : null;
        };
        // ConfigManager's Awake subscribes the native messages' controllers (Controller_URL among
        // them); the native app's URL comes between frames, as the host delivers it, and must be in
        // FileConfig.SERVER_URL before Distributemessages (made below) starts and asks the server.
        foreach (string start in new[] { "ConfigManager", "EvteTia.SkyNativeManager", "MsgCenter" })
            HostExample.CreateStartObject(start, new Dictionary<string, string>());
        EngineLoop.RunFrames(1);
        string url = server ?? "127.0.0.1:" + Server.Port;
        Native("Scene_SendURL", "{\"value\":\"" + url + "\"}");
        Assert.Equal(url, FileConfig.SERVER_URL);

        // The rest of the scene as the host holds it (host/SkyScene.cs, host/GuideScene.cs).
        SkyScene.Prefabs();
        foreach (string start in new[] { "HTTPManager", "SkyDataManager", "SkySceneManager+UpdateHttp+SKY_gps", "UIMainPlanManager", "Distributemessages" })
            HostExample.CreateStartObject(start, new Dictionary<string, string>());
        SkyScene.Hold();
        GuideScene.Hold();
    }

    /// <summary>A native message as the native app sends it.</summary>
    static void Native(string fun, string data)
    {
        EngineLoop.SendMessage("SkyNativeManager", "Native_CallBack", "{\"fun\":\"" + fun + "\",\"data\":" + data + "}");
    }

    static bool Called(string method, string json)
    {
        lock (Calls) return Calls.Contains(method + " " + json);
    }

    static bool ControlUi(string value)
    {
        return Called("Unity_CallBack", "{\"fun\":\"Scene_Controlui\",\"value\":\"" + value + "\"}");
    }

    static GameObject Panel(string key)
    {
        return UiManager.Instance.GetGameObject(key);
    }

    /// <summary>Runs frames until the panel shows and the NPC stands still.</summary>
    static bool Shows(string key)
    {
        return EngineLoop.RunUntil(() => Panel(key).activeSelf && !ElvetManager.Instance.isMove, 3000);
    }

    /// <summary>Taps a guide button ("StartdialogueButton": Canvas/Startdialogue/Button) and waits for the next panel.</summary>
    static bool Click(string button, string next)
    {
        HostExample.Deliver("@tap Canvas/" + button.Replace("Button", "/Button"));
        return Shows(next);
    }

    static bool NpcAt(float x, float y, float z)
    {
        return Vector3.Distance(new Vector3(x, y, z), ElvetManager.Instance.transform.position) < 0.001f;
    }

    /// <summary>Runs frames until the guide switch has been answered and the guide is in that state.</summary>
    static bool GuideIs(Globalstate state)
    {
        Distributemessages guide = Distributemessages.Instance;
        return EngineLoop.RunUntil(() => (guide.isOpen || guide.Globalstate == Globalstate.Null_GUIED) && guide.Globalstate == state, 2000);
    }

    [Fact]
    public void EachNativeMessageReachesItsController()
    {
        Scene("disable");
        Assert.True(GuideIs(Globalstate.Null_GUIED));
        List<string> heard = new List<string>();
        Callback<string> listen = s => heard.Add(s);
        Callback starts = () => heard.Add("send photo");
        Messenger.AddListener<string>(SceneEventConfig.EVENT_SET_SCENE_STATE, listen);
        Messenger.AddListener<string>(SceneEventConfig.EVENT_NATIVE_NAVIGATION_BUTTON_ENTER, listen);
        Messenger.AddListener(SceneEventConfig.EVENT_START_SEND_PHOTO, starts);
        try
        {
            Native("Scene_url", "{\"value\":\"127.0.0.1:1\"}");
            Assert.Equal("127.0.0.1:1", FileConfig.SERVER_URL);
            Native("Scene_SendURL", "{\"value\":\"127.0.0.1:" + Server.Port + "\"}");
            Assert.Equal("127.0.0.1:" + Server.Port, FileConfig.SERVER_URL);

            bool ar = SkySceneManager.Instance.IsARCamera;
            Native("Camera_Open", "{}");
            Assert.Equal(!ar, SkySceneManager.Instance.IsARCamera);
            Assert.Equal(!ar, SkySceneManager.Instance.TempCamera.activeSelf);

            Native("Scene_getState", "{\"state\":\"3\"}");
            Assert.True(ItemStoryManager.Instance.IsState<IMS_Init>());
            Native("Scene_getState", "{\"state\":\"0\"}");
            Assert.True(ItemStoryManager.Instance.IsState<IMS_Stay>());
            Assert.False(Vuforia.CameraDevice.Instance.IsActive());
            // Find mode brings the back camera up again.
            Native("Scene_getState", "{\"state\":\"1\"}");
            Assert.True(Vuforia.CameraDevice.Instance.IsActive());
            Assert.Equal(Vuforia.CameraDevice.CameraDirection.CAMERA_BACK, Vuforia.CameraDevice.Instance.GetCameraDirection());

            Native("Scene_SetFlash", "{\"state\":\"1\"}");
            Assert.True(ActionPhotograph.Instance.flashlight_Switch);
            Native("Scene_SetFlash", "{\"state\":\"2\"}");
            Assert.False(ActionPhotograph.Instance.flashlight_Switch);
            int camera = ElviLor_photo.Instance.SwitchCameraID;
            Native("Scene_SwitchCamera", "{}");
            Assert.Equal(camera == 1 ? 2 : 1, ElviLor_photo.Instance.SwitchCameraID);

            UpdatePhotoRefresh refresh = SkySceneManager.Instance.GetComponent<UpdatePhotoRefresh>();
            Native("Scene_NativeButtonID", "{\"ButtonID\":\"3\"}");
            Assert.False(refresh.IsOk);
            UIMainPlanManager.Instance.ButtonGameObject.SetActive(false);
            Native("Scene_FlyOnePhoto", "{}");
            Assert.True(refresh.IsOk);
            Assert.True(UIMainPlanManager.Instance.ButtonGameObject.activeSelf);
            Native("Scene_GetSetingData", "{\"timing_default_interval\":\"120\"}");
            Assert.Equal(120f, UpdatePhotoRefresh.UPDATETIME);
            Native("Scene_GetGPSback", "{\"x\":\"39.9\",\"y\":\"116.4\",\"z\":\"0\",\"LAccuracy\":\"5\",\"HAccuracy\":\"5\"}");
            Assert.Equal(39.9f, refresh.CurrentN);

            Native("Scene_Photograph_up", "{\"storyJson\":{}}");
            Assert.True(ItemStoryManager.Instance.IsState<IMS_Photo>());
            Assert.Equal(new[] { "3", "0", "1", "3", "send photo" }, heard);
        }
        finally
        {
            Messenger.RemoveListener<string>(SceneEventConfig.EVENT_SET_SCENE_STATE, listen);
            Messenger.RemoveListener<string>(SceneEventConfig.EVENT_NATIVE_NAVIGATION_BUTTON_ENTER, listen);
            Messenger.RemoveListener(SceneEventConfig.EVENT_START_SEND_PHOTO, starts);
        }
    }

    [Fact]
    public void TheServerSwitchesTheGuideOnAndASecondStartTakesTheDailyGuide()
    {
        Scene("enable", guided: 1);
        Assert.True(GuideIs(Globalstate.DAILY));
        Assert.True(Distributemessages.Instance.jingling.activeSelf);
        Assert.Equal(Server.BaseUrl + "shop", Distributemessages.Instance.HttpUrl);
        Assert.True(Shows("CanvasSearch01"));
        Assert.True(NpcAt(0, -8, 0));
        Assert.False(ControlUi("4"));

        // Back from a photo, the NPC goes to its place; a tap there opens its dialog, which the
        // dialog's button closes again.
        Distributemessages.Instance.DailyPhotoBack();
        Assert.True(EngineLoop.RunUntil(() => ControlUi("5"), 2000));
        Assert.True(NpcAt(26.9f, 49f, 0));
        ElvetManager.Instance.Npc_Click();
        Assert.True(Shows("CanvasSay"));
        Assert.True(ControlUi("4"));
        Assert.True(NpcAt(-18f, -3.6f, 0));
        lock (Calls) Calls.Clear();
        HostExample.Deliver("@tap Canvas/Say/Button");
        Assert.True(EngineLoop.RunUntil(() => ControlUi("5"), 2000));
        Assert.True(NpcAt(26.9f, 49f, 0));
    }

    [Fact]
    public void TheNewbieGuideAdvancesOnItsButtonsAndEndsInTheDailyGuide()
    {
        Scene("enable");
        Assert.True(GuideIs(Globalstate.GUIED));
        Assert.True(ControlUi("4"));
        Assert.True(Shows("CanvasStartdialogue"));
        // The native app has the NPC speak: its bubble shows, then the panel comes back.
        Native("Scene_Controlui", "{\"value\":\"1\"}");
        Assert.True(Shows("CanvasWait"));
        Assert.True(Shows("CanvasStartdialogue"));
        Assert.True(Click("StartdialogueButton", "CanvasSearch"));
        Assert.True(Called("Unity_CallBack", "{\"fun\":\"Scene_UMENG\",\"value\":\"Unity_Guide_01\"}"));

        // Nothing loads: after 15 s the timeout panel offers to search again.
        Assert.True(Shows("CanvasTimeout"));
        Assert.True(Click("TimeoutButton", "CanvasSearch"));

        // A GPS fix loads a story card; the phone held upright faces it: an item in the screen's centre.
        Directory.CreateDirectory(Path.Combine(Www, "v1/node"));
        File.WriteAllText(Path.Combine(Www, "v1/node/circle_geo_list.json"), "{\"ret_code\":0,\"err_msg\":\"ok\",\"expect_rows\":1,\"data\":[{\"nid\":\"1\",\"created_at\":\"1475280000\",\"title\":\"t\","
            + "\"content\":\"\",\"comments_count\":0,\"geo\":{\"latitude\":39.9065,\"longitude\":116.4282},\"pic_ids\":[{\"uri\":\"/p.jpg\",\"size\":1,\"width\":4,\"height\":3}]}]}");
        Probe erect = new GameObject("erect").AddComponent<Probe>(), find = new GameObject("find").AddComponent<Probe>();
        NpcManager.Instance.RegistMsg(erect, UIMsg.UI_GUIDE_ERECT);
        DistributManager.Instance.RegistMsg(find, UIMsg.DISTRIBUT_GUIDE_FIND);
        Native("Scene_GetGPSback", "{\"x\":\"39.9073\",\"y\":\"116.4281\",\"z\":\"0\",\"LAccuracy\":\"10\",\"HAccuracy\":\"10\"}");
        // Held flat, the phone is asked once to be raised; the card in view is announced once.
        Assert.True(Shows("CanvasErect"));
        EngineLoop.RunFrames(10);
        Assert.Single(erect.heard);
        HostExample.Deliver("@gyro 0 0 0 90 0 0");
        Assert.True(Shows("CanvasFind"));
        EngineLoop.RunFrames(10);
        Assert.Single(find.heard);
        Assert.True(Click("FindButton", "CanvasGather"));
        Assert.True(NpcAt(-20, -34, 0));
        Assert.True(Click("GatherButton", "CanvasShate"));
        Assert.True(NpcAt(20, -34, 0));
        Assert.True(Click("ShateButton", "CanvasPhoto"));
        Assert.True(Click("PhotoButton", "CanvasBack"));

        // The NPC goes back to its place and the guide is over for good.
        Assert.True(GuideIs(Globalstate.DAILY));
        Assert.True(NpcAt(26.9f, 49f, 0));
        Assert.Equal(1, PlayerPrefs.GetInt("GUIED2"));
        Assert.True(ControlUi("5"));
        for (int i = 4; i <= 7; i++)
            Assert.True(Called("Unity_CallBack", "{\"fun\":\"Scene_UMENG\",\"value\":\"Unity_Guide_0" + i + "\"}"));
    }

    [Fact]
    public void TheNativeAppsImageAndSensorCallbacksReachTheirListeners()
    {
        Scene("disable");
        ImageManager images = new GameObject("ImageManager").AddComponent<ImageManager>();
        EngineLoop.RunFrames(1);
        Texture2D png = new Texture2D(3, 2);
        imageBytes = png.EncodeToPNG();
        Texture2D got = null;
        images.GetTexture2D("12", 3, 2, TextureSize_state.Texture_little, t => got = t);
        EngineLoop.SendMessage("SkyNativeManager", "Native_GetImageCallBack", "12|4");
        Assert.True(EngineLoop.RunUntil(() => got != null && got.width == 3, 30));
        Assert.True(Called("getImageByte", "12 4"));

        // The sensors' start replies: "0" is success.
        List<bool> heard = new List<bool>();
        Callback<bool> listen = ok => heard.Add(ok);
        foreach (string name in new[] { "Native_startRotationCallBack", "Native_startLocCallBack" })
        {
            Messenger.AddListener(name, listen);
            EngineLoop.SendMessage("SkyNativeManager", name, "0");
            EngineLoop.SendMessage("SkyNativeManager", name, "1");
            Messenger.RemoveListener(name, listen);
        }
        Assert.Equal(new[] { true, false, true, false }, heard);
    }

    [Fact]
    public void MessagesGoToTheManagerOfTheirIdRangeAndToEveryListenerOfTheirId()
    {
        Scene("disable");
        Probe ui = new GameObject("ui").AddComponent<Probe>(), ui2 = new GameObject("ui2").AddComponent<Probe>();
        Probe npc = new GameObject("npc").AddComponent<Probe>(), distribut = new GameObject("distribut").AddComponent<Probe>();
        UiManager.Instance.RegistMsg(ui, 3100, 9100);
        UiManager.Instance.RegistMsg(ui2, 3100);
        NpcManager.Instance.RegistMsg(npc, 9100);
        DistributManager.Instance.RegistMsg(distribut, 24100);
        foreach (ushort id in new ushort[] { 3100, 9100, 24100, 6100, 3101 })
            MsgCenter.Instance.SendToMsg(new MsgBase(id));
        // A manager hands an id of another range on.
        UiManager.Instance.SendMsg(new MsgBase(24100));
        UiManager.Instance.UnRegistMag(ui, 3100);
        MsgCenter.Instance.SendToMsg(new MsgBase(3100));
        Assert.Equal(new ushort[] { 3100 }, ui.heard);
        Assert.Equal(new ushort[] { 3100, 3100 }, ui2.heard);
        Assert.Equal(new ushort[] { 9100 }, npc.heard);
        Assert.Equal(new ushort[] { 24100, 24100 }, distribut.heard);
    }

    [Fact]
    public void NamesOutsideTheTableAreDroppedAndEveryNameInItComesWithItsData()
    {
        Scene("disable");
        List<string> heard = new List<string>();
        Callback<LitJson.JsonData> listen = jd => heard.Add((string)jd["n"]);
        foreach (string name in new[] { "Scene_ShowBlackWall", "APP_START", "GO_FIND", "CLOSE_FIND" })
            Messenger.AddListener(name, listen);
        foreach (string name in new[] { "Scene_ShowBlackWall", "APP_START", "GO_FIND", "CLOSE_FIND" })
        {
            Native(name, "{\"n\":\"" + name + "\"}");
            Messenger.RemoveListener(name, listen);
        }
        Assert.Equal(new[] { "APP_START", "GO_FIND", "CLOSE_FIND" }, heard);
    }

    [Fact]
    public void WithoutTheServerTheGuideStillStarts()
    {
        Scene("enable", server: "127.0.0.1:1");
        Assert.True(GuideIs(Globalstate.GUIED));
        Assert.True(Shows("CanvasStartdialogue"));
        Assert.Null(Distributemessages.Instance.HttpUrl);
    }

    [Fact]
    public void TheFirstUploadedPhotoIsGuidedOnceAndHoldsOffSceneStates()
    {
        Scene("enable", guided: 1);
        Assert.True(GuideIs(Globalstate.DAILY));
        Distributemessages.Instance.PhotographUpload();
        Assert.Equal(Globalstate.FIRST_UPLOAD, Distributemessages.Instance.Globalstate);
        Assert.True(ControlUi("4"));
        Assert.True(Shows("CanvasPhotoOK"));
        List<string> heard = new List<string>();
        Callback<string> listen = s => heard.Add(s);
        Messenger.AddListener(SceneEventConfig.EVENT_SET_SCENE_STATE, listen);
        Native("Scene_getState", "{\"state\":\"3\"}");
        Messenger.RemoveListener(SceneEventConfig.EVENT_SET_SCENE_STATE, listen);
        Assert.Empty(heard);
        Assert.True(Click("PhotoOKButton", "CanvasBack01"));
        Assert.Equal(1, PlayerPrefs.GetInt("UPLOAD2"));
        Assert.True(GuideIs(Globalstate.DAILY));
        Assert.True(ControlUi("5"));

        // The next photo only reopens the item detection.
        Distributemessages.Instance.PhotographUpload();
        Assert.Equal(Globalstate.DAILY, Distributemessages.Instance.Globalstate);
        Assert.True(ItemStoryManager.Instance.IsState<IMS_Stay>());
    }
}
