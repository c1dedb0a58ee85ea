/*
 * Starts the ElviLor program once for the whole test class and drives it through jobs that run in
 * order. ElvilorRun is the shared fixture: it points Unity's data paths, through environment
 * variables, at the repository's assets and a temporary persistent folder, serves a temporary www
 * folder, writes the replies the program fetches at start, and then creates the host's start
 * object and runs frames until the egg scene has one egg and its awl. ElvilorOrder sorts the tests
 * by method name, so J1 to J7 and then R1 and R2 run in sequence on that one start; later jobs
 * rely on the state earlier ones leave, such as the share egg J4 creates for J5. Tests send native
 * calls as JSON through HostExample.Deliver and watch the log, PlayerPrefs, scene objects and the
 * served files.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using LitJson;
using StandIn;
using UnityEngine;
using UnityEngine.UI;
using Vuforia;
using Xunit;
using Xunit.Abstractions;
using Xunit.Sdk;

/// <summary>
/// The ElviLor program as the host example starts it: ElviLorStartup, and the ElviLor scenes the
/// host's scene loading holds. The native app's settings (PlayerPrefs) point it at a stand-in
/// server over a folder of replies the tests write; the native app's messages are delivered as the
/// host delivers a typed line. It starts on the day of its last egg, with one gift of yesterday
/// still unopened.
/// </summary>
public class ElvilorRun : IDisposable
{
    /// <summary>
    /// A fresh Guid in "N" form (32 hex digits, no dashes) keeps each run's folder separate.
    /// </summary>
    public readonly string Root = Path.Combine(Path.GetTempPath(), "elvilor-tests-" + Guid.NewGuid().ToString("N"));
    public readonly StandInServer Server;
    public readonly List<string> Log = new List<string>();
    /// <summary>
    /// Booted records whether the start finished within the wait, so J1 can assert it instead of
    /// the constructor throwing.
    /// </summary>
    public readonly bool Booted;
    public readonly long RestoredGift;
    /// <summary>
    /// The previous values are kept so Dispose can restore them.
    /// </summary>
    readonly string m_data = Environment.GetEnvironmentVariable("UNITY_DATA_PATH");
    readonly string m_persistent = Environment.GetEnvironmentVariable("UNITY_PERSISTENT_DATA_PATH");

    /// <summary>
    /// Now plus the given number of days, in the format of the program's time strings; Day(-1) is
    /// yesterday at the current time.
    /// </summary>
    public static string Day(int days) { return DateTime.Now.AddDays(days).ToString("yyyy-MM-dd HH:mm:ss"); }
    /// <summary>
    /// Null until the egg scene exists, which is what the constructor's wait polls.
    /// </summary>
    public static GoldballManager Eggs { get { return GoldballScene.Instance == null ? null : GoldballScene.Instance.goldballManager; } }
    public string Persistent { get { return Path.Combine(Root, "persistent"); } }

    public ElvilorRun()
    {
        // Two levels up from this source file's compile-time path, i.e. the folder that holds
        // tests.
        string repo = Path.GetDirectoryName(Path.GetDirectoryName(SourceFile()));
        Environment.SetEnvironmentVariable("UNITY_DATA_PATH", Path.Combine(repo, "src/Assets"));
        Environment.SetEnvironmentVariable("UNITY_PERSISTENT_DATA_PATH", Persistent);
        Directory.CreateDirectory(Path.Combine(Root, "www"));
        Server = new StandInServer(Path.Combine(Root, "www"));
        foreach (string name in new[] { "VIRTUAL_ANDROID_CAT", "VIRTUAL_ANDROID_MUMMY", "TICKET_ANDROID_ONE" })
            Reply("v1/game/bundle/" + name + ".assetbundle", "Coin_1\n");
        // The list serves the cat at version 1 and the ticket at version 2, which J2 expects in
        // the cache as VIRTUAL_ANDROID_CAT_1 and TICKET_ANDROID_ONE_2.
        Reply("v1/game/gift/entity_list.json", "{\"ret_code\":\"0\",\"err_msg\":\"ok\",\"result\":[" + Entity("VIRTUAL_ANDROID_CAT", 1, 1).ToJson() + "," + Entity("TICKET_ANDROID_ONE", 2, 2).ToJson() + "]}");
        // The one unopened gift was given yesterday; its counter allows 3 uploads.
        JsonData restored = Gift(146094706630745001L, "VIRTUAL_ANDROID_MUMMY", 1, 1, Day(-1));
        Reply("v1/game/gift/myself_gift_list.json", Ok(Result("gifts", Array(restored), Counter(0, 0, 0, 3, 0))));
        RestoredGift = (long)restored["gift_id"];

        // The engine is reset before the log is hooked and PlayerPrefs are set, so the program
        // reads these settings when the start object is created.
        TestEngine.FreshStart();
        Application.logMessageReceived += OnLog;
        PlayerPrefs.SetString("native_baseURL", Server.BaseUrl);
        PlayerPrefs.SetInt("GUIED2", 1);
        // The last egg time is now, so the program starts on the day of its last egg and restores
        // the unopened gift instead of giving a new one.
        PlayerPrefs.SetString("lastGoldBallCreateTime", Day(0));
        HostExample.CreateStartObject("ElviLorStartup+ElviLorGyroController", new Dictionary<string, string>());
        Booted = EngineLoop.RunUntil(() => Eggs != null && Eggs.m_goldball.Count == 1 && Eggs.m_awlObj != null);
    }

    /// <summary>
    /// CallerFilePath fills in the path of this source file when the call is compiled.
    /// </summary>
    static string SourceFile([CallerFilePath] string path = "") { return path; }

    void OnLog(string condition, string stackTrace, LogType type) { Log.Add(condition); }

    public void Reply(string path, string text)
    {
        string file = Path.Combine(Root, "www", path);
        // Creates any missing folders of a nested reply path.
        Directory.CreateDirectory(Path.GetDirectoryName(file));
        File.WriteAllText(file, text);
    }

    public JsonData Entity(string name, int version, int type)
    {
        JsonData jd = new JsonData();
        // The id depends only on the name's length: VIRTUAL_ANDROID_CAT has 19 characters, so it
        // is 147081483010000019.
        jd["entity_id"] = 147081483010000000L + name.Length;
        jd["entity_id_human"] = name;
        jd["dowload_all_uri"] = Server.BaseUrl + "v1/game/bundle/" + name + ".assetbundle";
        jd["version"] = version;
        jd["type"] = type;
        // Type 2 gets one title, every other type the other.
        jd["title"] = type == 2 ? "代金券" : "小精灵";
        jd["credit"] = "5";
        return jd;
    }

    public JsonData Gift(long id, string name, int type, int giveType, string time)
    {
        JsonData jd = new JsonData();
        jd["gift_id"] = id;
        jd["give_time"] = time;
        jd["give_type"] = giveType;
        jd["object_id"] = "";
        // The gift's entity is always version 1.
        jd["gift_entity"] = Entity(name, 1, type);
        return jd;
    }

    public static JsonData Counter(int used, int upload, int share, int uploadMax = 3, int shareMax = 1)
    {
        JsonData jd = new JsonData();
        // startup_max_count, startup_count and give_count are fixed at 1; the rest come from the
        // arguments.
        foreach (var kv in new Dictionary<string, int> { { "used_count", used }, { "startup_max_count", 1 }, { "startup_count", 1 },
            { "share_max_count", shareMax }, { "share_count", share }, { "node_upload_max_count", uploadMax }, { "node_upload_count", upload }, { "give_count", 1 } })
            jd[kv.Key] = kv.Value;
        return jd;
    }

    /// <summary>
    /// SetJsonType makes it an array before anything is added, so a call with no items still gives
    /// an array.
    /// </summary>
    public static JsonData Array(params JsonData[] items) { JsonData jd = new JsonData(); jd.SetJsonType(JsonType.Array); foreach (JsonData i in items) jd.Add(i); return jd; }

    /// <summary>A result with the gift(s) under key, the counter and the share offer.</summary>
    public static JsonData Result(string key, JsonData gifts, JsonData counter)
    {
        // The same fixed share offer goes into every result.
        JsonData share = JsonMapper.ToObject("{\"h5_uri\":\"h5\",\"icon_uri\":\"icon\",\"social\":{\"title\":\"t\",\"content\":\"c\"},\"media\":{\"content\":\"w\"}}");
        JsonData jd = new JsonData();
        jd[key] = gifts;
        jd["counter"] = counter;
        jd["share"] = share;
        return jd;
    }

    /// <summary>
    /// ret_code is sent as a string, "0" unless another code is given.
    /// </summary>
    public static string Ok(JsonData result, string code = "0") { return "{\"ret_code\":\"" + code + "\",\"err_msg\":\"ok\",\"result\":" + result.ToJson() + "}"; }

    /// <summary>
    /// A substring match over all log lines, skipping null ones.
    /// </summary>
    public bool Logged(string text) { return Log.Any(l => l != null && l.Contains(text)); }

    public void Dispose()
    {
        // Unhooks the log, resets the engine, stops the server, then restores the environment,
        // clearing UNITY_PLATFORM in case a job left it set.
        Application.logMessageReceived -= OnLog;
        TestEngine.FreshStart();
        Server.Dispose();
        Environment.SetEnvironmentVariable("UNITY_DATA_PATH", m_data);
        Environment.SetEnvironmentVariable("UNITY_PERSISTENT_DATA_PATH", m_persistent);
        Environment.SetEnvironmentVariable("UNITY_PLATFORM", null);
    }
}

/// <summary>The jobs run one after another on one start of the program, in the order of their names.</summary>
public class ElvilorOrder : ITestCaseOrderer
{
    public IEnumerable<T> OrderTestCases<T>(IEnumerable<T> testCases) where T : ITestCase
    {
        // Ordinal comparison puts "J1_" before "J7_" before "R1_" since 'J' comes before 'R'; a
        // J10 would sort before J2.
        return testCases.OrderBy(t => t.TestMethod.Method.Name, StringComparer.Ordinal);
    }
}

/// <summary>
/// The orderer is named by type name and by the assembly "Tests".
/// </summary>
[TestCaseOrderer("ElvilorOrder", "Tests")]
public class ElvilorTests : IClassFixture<ElvilorRun>
{
    readonly ElvilorRun run;
    public ElvilorTests(ElvilorRun run) { this.run = run; }

    static GoldballManager Eggs { get { return ElvilorRun.Eggs; } }
    /// <summary>
    /// The open scene with that name, or null.
    /// </summary>
    static Scene Opened(string name) { return ScenesManager.instance.curScenes.FirstOrDefault(s => s != null && s.sceneName == name); }
    /// <summary>
    /// For example Native("Scene_getState", "{\"state\":\"5\"}") delivers ElviLorStartup
    /// Native_CallBack {"fun":"Scene_getState","data":{"state":"5"}}; data must already be JSON
    /// text.
    /// </summary>
    static void Native(string fun, string data) { HostExample.Deliver("ElviLorStartup Native_CallBack {\"fun\":\"" + fun + "\",\"data\":" + data + "}"); }
    /// <summary>
    /// Searches every Text under the UI root, inactive ones included.
    /// </summary>
    static bool Shows(string text) { return UIManager.instance.g.GetComponentsInChildren<Text>(true).Any(t => t.text != null && t.text.Contains(text)); }

    /// <summary>The phone turned until its camera looks at the egg: the gyro's attitude whose turn to
    /// the left-handed camera (the gyro control's) is the look at the egg, typed as the host takes it.</summary>
    static bool InView(GoldballObject egg, Func<bool> until)
    {
        // The rotation that looks from the program's camera to the egg.
        Quaternion look = Quaternion.LookRotation(egg.transform.position - ElviLorManager.instance.camera.transform.position);
        // The z and w of the look are negated and the result is turned 90 degrees about x before
        // it is read as Euler angles in degrees.
        Vector3 a = (Quaternion.Euler(90, 0, 0) * new Quaternion(look.x, look.y, -look.z, -look.w)).eulerAngles;
        // Invariant formatting keeps "." as the decimal separator; three zeros come before the
        // angles.
        HostExample.Deliver(FormattableString.Invariant($"@gyro 0 0 0 {a.x} {a.y} {a.z}"));
        return EngineLoop.RunUntil(until, 300);
    }

    [Fact]
    public void J1_StartOpensTheScenesAndTheNativeStateSwitchesScanMode()
    {
        Assert.True(run.Booted);
        // The HTTP connection took its server URL from the native_baseURL the fixture set.
        Assert.Equal(run.Server.BaseUrl, HttpConnection.instance.SERVER_URL);
        foreach (string name in new[] { "Elves", "photo", "Goldball" })
            Assert.True(run.Logged("ScenesManager: scene " + name + " opened"), name);
        Assert.NotNull(ElviLorManager.instance.camera);

        // State 5 opens the Sao scene, hides Goldball, turns cloud recognition on and sends the
        // scanning prompt to the native app.
        Native("Scene_getState", "{\"state\":\"5\"}");
        Assert.True(EngineLoop.RunUntil(() => Opened("Sao") != null, 100));
        Assert.True(SaoScene.isShow);
        Assert.Equal(Scene.State.Hide, Opened("Goldball").curState);
        Assert.True(run.Logged("Cloud recognition on") && run.Logged("\"fun\":\"Scene_Scanning_prompt\""));

        // State 6 closes Sao at once, and every scene goes back to Normal.
        Native("Scene_getState", "{\"state\":\"6\"}");
        Assert.Null(Opened("Sao"));
        Assert.False(SaoScene.isShow);
        Assert.True(ScenesManager.instance.curScenes.All(s => s.curState == Scene.State.Normal));
        Assert.True(run.Logged("Cloud recognition off"));
    }

    [Fact]
    public void J2_TheGiftListFetchesEachBundleOnceIntoTheLocalCache()
    {
        // Cached bundles are named by entity name and version.
        string cat = Path.Combine(LocalCache.instance.LOCAL_RES_PATH, "VIRTUAL_ANDROID_CAT_1");
        string ticket = Path.Combine(LocalCache.instance.LOCAL_RES_PATH, "TICKET_ANDROID_ONE_2");
        Assert.True(File.Exists(cat) && File.Exists(ticket));
        // Exactly one save of the cat happened during the start.
        Assert.Equal(1, run.Log.Count(l => l.Contains("saved VIRTUAL_ANDROID_CAT_1")));

        // Asked again, only the bundle that is not in the cache any more is fetched.
        File.Delete(ticket);
        // The same gift-list request is sent again, from C#.
        ConnectionManager.instance.SendMessage(ConnectionType.Http, "gift_list", "/v1/game/gift/entity_list.json?scene_id_human=BREAK_EGG");
        Assert.True(EngineLoop.RunUntil(() => File.Exists(ticket), 300));
        // The cat must not be saved a second time within the wait, since its file is still cached.
        Assert.False(EngineLoop.RunUntil(() => run.Log.Count(l => l.Contains("saved VIRTUAL_ANDROID_CAT_1")) > 1, 100));
    }

    [Fact]
    public void J3_TheSameDayRestoresTheEggsAndANewDayGivesTheFirstEgg()
    {
        // At the start (the day of the last egg) the unopened gift came back as an egg.
        Assert.True(run.Logged("Native_Http UpdateGift: POST " + run.Server.BaseUrl + "v1/game/gift/myself_gift_list.json status=0&page=0&page_rows=10"));
        Assert.Equal(run.RestoredGift.ToString(), Eggs.m_goldball[0].gift_id);

        // Back from the background on a new day: yesterday's egg expires and the day's egg is given.
        run.Reply("v1/game/gift/give.json", ElvilorRun.Ok(ElvilorRun.Result("gift", run.Gift(146094706630745002L, "VIRTUAL_ANDROID_CAT", 1, 1, ElvilorRun.Day(0)), ElvilorRun.Counter(0, 0, 0))));
        // Pausing drops the frame rate to 1 and pauses every scene; resuming sets it back to 60.
        HostExample.Deliver("@pause on");
        Assert.Equal(1, Application.targetFrameRate);
        Assert.True(ScenesManager.instance.curScenes.All(s => s.curState == Scene.State.Pause));
        HostExample.Deliver("@pause off");
        Assert.Equal(60, Application.targetFrameRate);
        Assert.True(EngineLoop.RunUntil(() => Eggs.m_goldball.Count == 1 && Eggs.m_goldball[0].gift_id == "146094706630745002", 300));
        // The give request asks for one egg of give type 1.
        Assert.True(run.Logged("v1/game/gift/give.json count=1&scene_id_human=BREAK_EGG&give_type=1"));
        // After the new egg the stored creation time is today's.
        Assert.False(TimeTools.IfSystemTimeIsNewDay(PlayerPrefs.GetString("lastGoldBallCreateTime")));
        Assert.Equal(1, Eggs.m_goldball[0].type);
        Assert.True(Eggs.m_goldball[0].goldball.gameObject.activeInHierarchy);
    }

    [Fact]
    public void J4_OnAPhoneAnUploadEggIsSmashedItsGiftClaimedAndAShareEggOffered()
    {
        // The platform is set for this job and cleared in finally, so no later job sees it.
        Environment.SetEnvironmentVariable("UNITY_PLATFORM", "Android");
        try
        {
            // All eggs are deleted, so the egg counted next can only come from the upload.
            while (Eggs.m_goldball.Count > 0)
                Eggs.DeleteGodball(0);
            // Give type 2 is the egg an upload earns.
            run.Reply("v1/game/gift/give.json", ElvilorRun.Ok(ElvilorRun.Result("gift", run.Gift(146094706630745003L, "VIRTUAL_ANDROID_CAT", 1, 2, ElvilorRun.Day(0)), ElvilorRun.Counter(0, 0, 0))));
            Messenger.Broadcast(GoldballEvent.PHOTO_UP_OK);
            Assert.True(EngineLoop.RunUntil(() => Eggs.m_goldball.Count == 1, 300));
            GodballStructure egg = Eggs.m_goldball[0];
            Assert.Equal(2, egg.type);

            // In view, the awl comes out; a swing of the phone smashes the egg.
            Assert.True(InView(egg.goldball, () => Eggs.m_awlObj.isShow));
            Assert.True(Shows("发现宝物，用锤子砸开有惊喜哦"));
            // The claim's counter reports 3 of 3 uploads used; the next give reply is a type 3
            // (share) egg.
            run.Reply("v1/game/gift/receive.json", ElvilorRun.Ok(ElvilorRun.Counter(1, 3, 0)));
            run.Reply("v1/game/gift/give.json", ElvilorRun.Ok(ElvilorRun.Result("gift", run.Gift(146094706630745004L, "VIRTUAL_ANDROID_CAT", 1, 3, ElvilorRun.Day(0)), ElvilorRun.Counter(1, 3, 0))));
            // A large rotation rate is the swing; it is set back to 0 at once, so no second swing
            // follows.
            HostExample.Deliver("@gyro 0 0 10");
            Assert.True(EngineLoop.RunUntil(() => egg.isOpen, 100));
            HostExample.Deliver("@gyro 0 0 0");
            Assert.True(egg.gif.gameObject.activeSelf);
            Assert.True(Shows("恭喜您！砸到了一个小精灵"));

            // The claim's counters: uploads used up, a share left, so a share egg is offered.
            Assert.True(EngineLoop.RunUntil(() => Eggs.m_goldball.Any(g => g.type == 3), 300));
            Assert.True(run.Logged("v1/game/gift/receive.json gift_id=146094706630745003&entity_id="));
            Assert.Equal(3, Eggs.counter.node_upload_count);
            // "0" means the share egg is still locked; J5 sets it to "1".
            Assert.Equal("0", PlayerPrefs.GetString("shareGoldball"));
        }
        finally
        {
            Environment.SetEnvironmentVariable("UNITY_PLATFORM", null);
        }
    }

    [Fact]
    public void J5_AShareResultUnlocksTheShareEggAndUsedUpUploadsGiveNoEgg()
    {
        // A failed share shows its message and keeps the type 3 egg locked.
        Native("Scene_Share", "{\"ret_code\":\"-1\"}");
        Assert.True(Shows("分享失败，请重试"));
        Assert.Contains(Eggs.m_goldball, g => g.type == 3);

        // A successful share turns the type 3 egg into a type 4 and stores "1".
        Native("Scene_Share", "{\"ret_code\":\"0\"}");
        Assert.Contains(Eggs.m_goldball, g => g.type == 4);
        Assert.DoesNotContain(Eggs.m_goldball, g => g.type == 3);
        Assert.Equal("1", PlayerPrefs.GetString("shareGoldball"));
        Assert.True(Shows("分享成功，您可以砸开宝物了"));

        int eggs = Eggs.m_goldball.Count;
        // J4's counter has uploads at their maximum, so an upload now gives no egg within the
        // wait.
        Messenger.Broadcast(GoldballEvent.PHOTO_UP_OK);
        Assert.False(EngineLoop.RunUntil(() => Eggs.m_goldball.Count > eggs, 200));
    }

    [Fact]
    public void J6_AScannedTargetGetsItsGiftOnceADayAndLosesItWithTheTarget()
    {
        // The scan gift is a voucher (type 2) of the ticket entity.
        run.Reply("v1/game/scan/give.json", ElvilorRun.Ok(ElvilorRun.Result("gift", run.Gift(146094706630745101L, "TICKET_ANDROID_ONE", 2, 1, ElvilorRun.Day(0)), ElvilorRun.Counter(1, 0, 0))));
        Native("Scene_getState", "{\"state\":\"5\"}");
        // The cloud result is retried every frame until the scene is open and the report is
        // accepted.
        Assert.True(EngineLoop.RunUntil(() => Opened("Sao") != null && VuforiaDevice.ReportCloudResult("poster", ""), 100));
        EngineLoop.RunFrames(2);
        Assert.True(VuforiaDevice.ReportTarget("poster", true));

        // Before the first gift the login alert asks; its button goes on to the server.
        HostExample.Deliver("@tap Alert(Clone)/Button3");
        Assert.True(EngineLoop.RunUntil(() => SaoScene.instance.allGifts.ContainsKey("poster"), 300));
        SaoGift gift = SaoScene.instance.allGifts["poster"];
        // The gift is parented to the found target's object.
        Assert.Equal(GameObject.Find("poster").transform, gift.transform.parent);
        Assert.Equal(2, gift.Type);
        Assert.True(Shows("发现了一个红包~"));
        Assert.Equal(1, PlayerPrefs.GetInt("Sao_First"));
        Assert.True(run.Logged("v1/game/scan/give.json count=1&scene_id_human=IMAGE_IDENTIFY_SCAN&object_id=poster&os=android"));

        // Lost before it opened, the voucher still shows its credit.
        VuforiaDevice.ReportTarget("poster", false);
        EngineLoop.RunFrames(2);
        Assert.Empty(SaoScene.instance.allGifts);
        // The voucher's text shows the credit "5" from the served entity.
        Assert.Equal("5", UIManager.instance.g.transform.Find("Vouchers(Clone)/Text1").GetComponent<Text>().text);

        // Found again the same day, the day's gift comes from memory: the server is not asked.
        run.Reply("v1/game/scan/give.json", "{\"ret_code\":\"0\",\"err_msg\":\"ok\",\"result\":{}}");
        Assert.True(VuforiaDevice.ReportTarget("poster", true));
        Assert.True(EngineLoop.RunUntil(() => SaoScene.instance.allGifts.ContainsKey("poster"), 300));
        // This entity name appears in no served reply.
        Assert.Equal("VIRTUAL_ANDROID_CHICKEN", SaoScene.instance.allGifts["poster"].entity_id_human);

        Native("Scene_getState", "{\"state\":\"6\"}");
        Assert.Null(Opened("Sao"));
    }

    [Fact]
    public void J7_ANativePhotoRequestAnswersWithThePictureAndTheCameraResets()
    {
        Native("Scene_Photograph", "{}");
        Assert.True(EngineLoop.RunUntil(() => run.Logged("U2N {\"fun\":\"Scene_Photograph\""), 100));
        // The logged native message is parsed after its four-character "U2N " prefix.
        JsonData sent = JsonMapper.ToObject(run.Log.Last(l => l.StartsWith("U2N {\"fun\":\"Scene_Photograph\"")).Substring(4));
        string file = (string)sent["data"]["url"];
        Assert.StartsWith(Path.Combine(run.Persistent, "paizhao"), file);
        Assert.True(File.Exists(file));

        // State 2 stops the camera, state 1 starts it again, and state 3 replaces it.
        Native("Scene_ReSetCamera", "{\"state\":\"2\"}");
        Assert.False(CameraDevice.Instance.IsActive());
        Native("Scene_ReSetCamera", "{\"state\":\"1\"}");
        Assert.True(CameraDevice.Instance.IsActive());
        Camera before = ElviLorManager.instance.camera;
        Native("Scene_ReSetCamera", "{\"state\":\"3\"}");
        EngineLoop.RunFrames(1);
        Assert.NotSame(before, ElviLorManager.instance.camera);
        // Unity's == reports a destroyed object as null, so the old camera was destroyed.
        Assert.True(before == null);
    }

    [Fact]
    public void R1_ANewDayIsAnyEarlierDate()
    {
        // Midnight today is not a new day; one second earlier, passed as a DateTime, is; a string
        // that does not parse counts as a new day.
        Assert.False(TimeTools.IfSystemTimeIsNewDay(DateTime.Now.Date.ToString("yyyy-MM-dd HH:mm:ss")));
        Assert.True(TimeTools.IfSystemTimeIsNewDay(DateTime.Now.Date.AddSeconds(-1)));
        Assert.True(TimeTools.IfSystemTimeIsNewDay("not a time"));
    }

    [Fact]
    public void R2_ErrorRepliesChangeNothing()
    {
        // A gift list with an error code, or a reply that is not JSON, fetches nothing; the
        // listeners after the program's own still hear it.
        string cat = Path.Combine(LocalCache.instance.LOCAL_RES_PATH, "VIRTUAL_ANDROID_CAT_1");
        // Deleting the cached cat makes any fetch visible as the file coming back.
        File.Delete(cat);
        bool replied = false;
        Callback<JsonData> heard = jd => replied = true;
        // This listener is added after the program's own one for the same message.
        Messenger.AddListener<JsonData>("gift_list", heard);
        foreach (string reply in new[] { "{\"ret_code\":\"1\",\"err_msg\":\"busy\",\"result\":[]}", "<html>busy</html>" })
        {
            run.Reply("v1/game/gift/entity_list.json", reply);
            replied = false;
            ConnectionManager.instance.SendMessage(ConnectionType.Http, "gift_list", "/v1/game/gift/entity_list.json");
            // Each reply, error code or not JSON, still reaches this listener.
            Assert.True(EngineLoop.RunUntil(() => replied, 300));
        }
        Messenger.RemoveListener<JsonData>("gift_list", heard);
        // Neither reply brought the cat back into the cache.
        Assert.False(EngineLoop.RunUntil(() => File.Exists(cat), 200));

        // A scan gift refused by the server shows its message and no gift.
        run.Reply("v1/game/scan/give.json", "{\"ret_code\":\"-3\",\"err_msg\":\"今天已经领过了\"}");
        Native("Scene_getState", "{\"state\":\"5\"}");
        Assert.True(EngineLoop.RunUntil(() => Opened("Sao") != null && VuforiaDevice.ReportCloudResult("leaflet", ""), 100));
        EngineLoop.RunFrames(2);
        VuforiaDevice.ReportTarget("leaflet", true);
        Assert.True(EngineLoop.RunUntil(() => Shows("今天已经领过了"), 300));
        Assert.False(SaoScene.instance.allGifts.ContainsKey("leaflet"));
        Native("Scene_getState", "{\"state\":\"6\"}");

        // A refused gift takes the empty (login) egg away again.
        run.Reply("v1/game/gift/give.json", "{\"ret_code\":\"-1\",\"err_msg\":\"请先登录\"}");
        int eggs = Eggs.m_goldball.Count;
        // With the give refused, GUIDE_OK still adds one egg, of type 0.
        Messenger.Broadcast(GoldballEvent.GUIDE_OK);
        Assert.True(EngineLoop.RunUntil(() => Eggs.m_goldball.Count == eggs + 1, 100));
        GodballStructure empty = Eggs.m_goldball.Last();
        Assert.Equal(0, empty.type);
        // Looking at the empty egg shows the login prompt.
        Assert.True(InView(empty.goldball, () => Shows("发现宝物，登录后砸开有惊喜")));
        // Tapping the alert's third button removes the empty egg.
        HostExample.Deliver("@tap Alert(Clone)/Button3");
        Assert.True(EngineLoop.RunUntil(() => !Eggs.m_goldball.Contains(empty), 300));
    }
}
