using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using StandIn;
using UnityEngine;
using Xunit;

/// <summary>
/// The Sky photo-story scene's server: the stand-in server over a folder of replies the tests
/// write, and a persistent folder of its own when no other test set one.
/// </summary>
public class SkyServer : IDisposable
{
    /// <summary>
    /// A Guid in "N" format (32 hex digits, no dashes) gives each fixture its own folder, so
    /// replies written by one run are never read by another.
    /// </summary>
    public readonly string Www = Path.Combine(Path.GetTempPath(), "sky-tests-" + Guid.NewGuid().ToString("N"));
    public readonly StandInServer Server;

    public SkyServer()
    {
        Directory.CreateDirectory(Www);
        // Only filled when empty, so a persistent path already set in the process environment is
        // kept; the variable is process-wide and outlives this fixture.
        if (string.IsNullOrEmpty(Environment.GetEnvironmentVariable("UNITY_PERSISTENT_DATA_PATH")))
            Environment.SetEnvironmentVariable("UNITY_PERSISTENT_DATA_PATH", Path.Combine(Www, "persistent"));
        // Created after the folder exists, because the server serves from it.
        Server = new StandInServer(Www);
    }

    public void Dispose()
    {
        Server.Dispose();
    }
}

/// <summary>
/// Each test starts the Sky scene afresh as the host does (its scene-held objects, what its prefabs
/// and scene hold), points it at the server and types a GPS fix, as the native app would; the first
/// load of three near stories is in when the test begins. Messages to the native app are kept.
/// </summary>
public class SkyTests : IClassFixture<SkyServer>, IDisposable
{
    /// <summary>
    /// The fix sent at construction; tests walk by small offsets from it to force a refresh.
    /// </summary>
    const double N = 39.90634, E = 116.42815;
    readonly SkyServer server;
    /// <summary>
    /// Each native call as the method name followed by its arguments joined by spaces; Told and the
    /// direct Contains checks search these strings.
    /// </summary>
    readonly List<string> native = new List<string>();
    /// <summary>
    /// The request text after the "url  :" prefix, in the order the scene logged it.
    /// </summary>
    readonly List<string> urls = new List<string>();
    /// <summary>What the server answers for each ring (the stand-in picks the file by path only).</summary>
    readonly Dictionary<int, string> rings = new Dictionary<int, string>();
    /// <summary>
    /// Log messages of type Exception; a test asserts this stays empty.
    /// </summary>
    readonly List<string> exceptions = new List<string>();
    /// <summary>
    /// Counts "GameDataDictionary" log lines; each finished load adds one.
    /// </summary>
    int loads;

    public SkyTests(SkyServer server)
    {
        this.server = server;
        // Runs first so nothing from an earlier test's scene survives into this one.
        TestEngine.FreshStart();
        // Records the call and still forwards it to HostExample, so the scene gets the same
        // answers it would without the recording.
        AndroidJavaObject.nativeCall = (cls, method, args) =>
        {
            native.Add(method + " " + string.Join(" ", args));
            return HostExample.NativeCall(cls, method, args);
        };
        // Subscribed before the scene starts, so the first load's request and finish lines are
        // seen.
        Application.logMessageReceived += OnLog;
        // The newbie guide's sprite is switched off in the system parameters the scene asks for.
        Write("v1/sys/get_sys_parameter.json", "{\"ret_code\":\"0\",\"parameter\":{\"newbie_guide\":{\"sprite_switch\":\"disable\",\"sprite_click_uri\":\"\"}}}");
        // Ring 1 holds three stories close to N, E; rings 2 and 3 answer with no rows.
        rings[1] = Reply(0, 3, Story("20161001", 39.90652, 116.42823), Story("20161002", 39.90811, 116.43105), Story("20161003", 39.90395, 116.42517));
        rings[2] = rings[3] = Reply(0, 0);

        SkyScene.Prefabs();
        foreach (string start in new[] { "MsgCenter", "Distributemessages", "ConfigManager", "EvteTia.SkyNativeManager", "HTTPManager", "SkyDataManager", "ImageManager", "UIMainPlanManager", "SkySceneManager+UpdateHttp+SKY_gps+EvteTia.SkyLocaController" })
            HostExample.CreateStartObject(start, new Dictionary<string, string>());
        // Held only after every start object exists.
        SkyScene.Hold();
        GuideScene.Hold();
        Native("Scene_SendURL", "{\"value\":\"127.0.0.1:" + server.Server.Port + "\"}");
        Native("Scene_GetGPSback", Gps(N, E));
        // The constructor fails unless the first load completes, so every test begins with one
        // load counted and three cards.
        Assert.True(EngineLoop.RunUntil(() => Loaded(1)));
    }

    public void Dispose()
    {
        // Application.logMessageReceived is static; without this the handler of a finished test
        // would keep counting loads and rewriting reply files.
        Application.logMessageReceived -= OnLog;
        AndroidJavaObject.nativeCall = null;
    }

    void OnLog(string condition, string stack, LogType type)
    {
        if (condition.StartsWith("GameDataDictionary"))
            loads++;
        if (type == LogType.Exception)
            exceptions.Add(condition);
        // Only request lines go on to be recorded and answered.
        if (!condition.StartsWith("url  :"))
            return;
        // Substring(6) drops the six-character "url  :" prefix.
        urls.Add(condition.Substring(6));
        // The character after "ring=" is read as one digit, e.g. "ring=2" gives '2' - '0' = 2; a
        // ring without an entry leaves the file as it is, which the bad-reply test relies on.
        int at = condition.IndexOf("ring=");
        if (at > 0 && rings.ContainsKey(condition[at + 5] - '0'))
            Write("v1/node/circle_geo_list.json", rings[condition[at + 5] - '0']);
    }

    void Write(string path, string text)
    {
        // Makes the reply's parent folders so nested paths such as v1/node can be written.
        Directory.CreateDirectory(Path.GetDirectoryName(Path.Combine(server.Www, path)));
        File.WriteAllText(Path.Combine(server.Www, path), text);
    }

    /// <summary>
    /// Builds a story with one picture of the given size; the default 1600 by 900 is wider than
    /// tall, and a test passes 900 by 1600 for an upright one.
    /// </summary>
    static string Story(string nid, double lat, double lon, int width = 1600, int height = 900)
    {
        return "{\"nid\":\"" + nid + "\",\"created_at\":\"1475280000\",\"title\":\"t" + nid + "\",\"content\":\"\",\"comments_count\":1,"
            + "\"geo\":{\"latitude\":" + lat + ",\"longitude\":" + lon + "},"
            + "\"pic_ids\":[{\"uri\":\"/pic/p" + nid + ".jpg\",\"size\":1024,\"width\":" + width + ",\"height\":" + height + "}]}";
    }

    /// <summary>
    /// expect_rows is written as given, so tests can send 0 or a negative count independently of
    /// how many stories follow.
    /// </summary>
    static string Reply(int retCode, int expectRows, params string[] stories)
    {
        return "{\"ret_code\":" + retCode + ",\"err_msg\":\"ok\",\"expect_rows\":" + expectRows + ",\"data\":[" + string.Join(",", stories) + "]}";
    }

    /// <summary>
    /// x carries the latitude and y the longitude, both as strings.
    /// </summary>
    static string Gps(double n, double e)
    {
        return "{\"x\":\"" + n + "\",\"y\":\"" + e + "\",\"z\":\"0\",\"LAccuracy\":\"10\",\"HAccuracy\":\"10\"}";
    }

    /// <summary>
    /// data is inserted as it stands, so callers must pass JSON text, such as Gps output or "{}".
    /// </summary>
    static void Native(string fun, string data)
    {
        HostExample.Deliver("SkyNativeManager Native_CallBack {\"fun\":\"" + fun + "\",\"data\":" + data + "}");
    }

    /// <summary>The load is in: the grid has been laid out and the cards revealed.</summary>
    bool Loaded(int count)
    {
        // The load count alone would turn true before the cards are revealed; IsOk is required as
        // well.
        return loads >= count && UpdatePhotoRefresh.Instance.IsOk;
    }

    /// <summary>The user walks to n, e: the GPS move refreshes the cards.</summary>
    void WalkTo(double n, double e)
    {
        // Taken before sending the fix so only a load that finishes after it counts.
        int before = loads;
        Native("Scene_GetGPSback", Gps(n, e));
        Assert.True(EngineLoop.RunUntil(() => Loaded(before + 1)));
    }

    static Dictionary<string, ItemStory> Cards
    {
        get { return ItemStoryManager.Instance.StoryObject; }
    }

    static ItemStory RestingCard(string nid)
    {
        // Throws if no card holds that story.
        ItemStory card = Cards[nid];
        Assert.True(EngineLoop.RunUntil(() => card.IsState<IS_Stay>()));
        return card;
    }

    /// <summary>A line of the finger, as the host delivers it, and the frames that see it.</summary>
    static void Mouse(Vector3 at, string what, int frames)
    {
        // Coordinates are screen pixels; the frames let the scene handle the press before the next
        // step.
        HostExample.Deliver("@mouse " + at.x + " " + at.y + " " + what);
        EngineLoop.RunFrames(frames);
    }

    bool Told(string fun, string value)
    {
        // The value is matched anywhere in the call, so a fragment such as "\"url\"" is enough.
        return native.Any(c => c.StartsWith("Unity_CallBack") && c.Contains("\"fun\":\"" + fun + "\"") && c.Contains(value));
    }

    [Fact]
    public void AGpsFixLoadsTheRingsIntoTheGridAndAReplyWithoutAStoryRetiresItsCardForReuse()
    {
        // Rings are requested in order 1, 2, 3 after the first fix.
        Assert.Equal(new[] { 1, 2, 3 }, urls.Select(u => u[u.IndexOf("ring=") + 5] - '0'));
        Assert.Contains("geo_lat=" + N, urls[0]);
        Assert.Equal(new[] { "20161001", "20161002", "20161003" }, Cards.Keys.OrderBy(k => k));
        // All three ring-1 cards hang under the grid cell at Vector2.zero.
        GameObject cellA = ItemStoryManager.Instance.gridobj.GetComponent<DsposeData>().FindGrid(Vector2.zero);
        Assert.All(Cards.Values, card => Assert.Same(cellA.transform, card.transform.parent));
        Assert.True(Told("Scene_Controlui", "\"value\":\"1\""));
        Assert.All(Cards.Values, card => Assert.True(EngineLoop.RunUntil(() => card.IsState<IS_Stay>())));

        // Ring 1 now leaves out 20161003, so its card must be retired on the next load.
        rings[1] = Reply(0, 2, Story("20161001", 39.90652, 116.42823), Story("20161002", 39.90811, 116.43105));
        ItemStory gone = Cards["20161003"];
        // Pictures stored under the names the picture requests use for widths 360, 180 and 40, so
        // the kept card can load a real 8-pixel-wide texture.
        foreach (string width in new[] { "360", "180", "40" })
            File.WriteAllBytes(Path.Combine(server.Www, "p20161001.jpg@!lanmezo-style-adaptiveh-" + width + "w-90q"), new Texture2D(8, 6).EncodeToPNG());
        WalkTo(N + 0.001, E);
        Assert.Equal(new[] { "20161001", "20161002" }, Cards.Keys.OrderBy(k => k));
        // The retired card is dead, hidden, queued for reuse and its data is dropped, while the
        // kept card stays in use.
        Assert.Equal(Itemstoy_state.ITEMSTOY_DIE, gone.itemobjstate);
        Assert.False(gone.gameObject.activeSelf);
        Assert.Contains(gone, ItemStoryManager.Instance.QueueItemDie);
        Assert.False(SkyDataManager.Instance.ABCitemDate.ContainsKey("20161003"));
        Assert.Equal(Itemstoy_state.ITEMSTOY_HAVE, Cards["20161001"].itemobjstate);
        // The kept card takes its picture again, from the server the native app named.
        Assert.True(EngineLoop.RunUntil(() => Cards["20161001"].cg.GetComponent<Renderer>().material.mainTexture?.width == 8));

        // The new story 20161004 must take the queued card rather than a new one, which empties
        // the queue.
        rings[1] = Reply(0, 3, Story("20161001", 39.90652, 116.42823), Story("20161002", 39.90811, 116.43105), Story("20161004", 39.907, 116.428));
        WalkTo(N, E);
        Assert.Same(gone, Cards["20161004"]);
        Assert.Empty(ItemStoryManager.Instance.QueueItemDie);
    }

    [Fact]
    public void AnEmptyFirstRingTakesTheNewbieListAndRingsTwoAndThreeGoToCellsBAndC()
    {
        // Served when ring 1 has no rows.
        Write("v1/node/newbie_guide_list.json", Reply(0, 1, Story("10000001", 1, 1)));
        rings[1] = Reply(0, 0);
        rings[2] = Reply(0, 1, Story("20162001", N + 0.003, E + 0.003, 900, 1600));
        // This C story has no title and no pictures.
        rings[3] = Reply(0, 1, "{\"nid\":\"20163001\",\"geo\":{\"latitude\":" + (N - 0.01) + ",\"longitude\":" + (E - 0.01) + "}}");
        WalkTo(N + 0.001, E);

        Assert.Contains(urls, u => u.Contains("newbie_guide_list.json"));
        Assert.Equal(new[] { "10000001", "20162001", "20163001" }, Cards.Keys.OrderBy(k => k));
        Story guide = Cards["10000001"].Story, b = Cards["20162001"].Story, c = Cards["20163001"].Story;
        Assert.Equal(ABCstate.A, guide.abc);
        // The guide card is placed at the walk-to latitude to four decimals, not at its own geo of
        // 1, 1.
        Assert.Equal(N + 0.001, guide.address.latitude, 4);
        Assert.Equal(ABCstate.B, b.abc);
        Assert.Equal(ABCstate.C, c.abc);
        Assert.Null(c.title);
        Assert.Equal("A", Cards["10000001"].rootObj.name);
        Assert.Equal("B", Cards["20162001"].rootObj.name);
        Assert.Equal("C", Cards["20163001"].rootObj.name);
        // The B card's cg is named "Down" and takes drags like the A cards.
        Assert.Equal("Down", Cards["20162001"].cg.name);
        Assert.NotNull(Cards["20162001"].cg.GetComponent<ItemDrag>());
        Assert.True(EngineLoop.RunUntil(() => Cards["20163001"].IsState<IS_Stay>()));

        // A later reply without the C story retires its card (it has no picture to give back) and
        // the refresh goes on with the new one.
        ItemStory card = Cards["20163001"];
        rings[3] = Reply(0, 1, "{\"nid\":\"20163002\",\"geo\":{\"latitude\":" + (N + 0.01) + ",\"longitude\":" + (E + 0.01) + "}}");
        WalkTo(N, E);
        Assert.Equal(new[] { "10000001", "20162001", "20163002" }, Cards.Keys.OrderBy(k => k));
        Assert.Equal(Itemstoy_state.ITEMSTOY_DIE, card.itemobjstate);
        // A C card has no picture to ask for, at its first load or kept across a refresh.
        Assert.Empty(exceptions);
    }

    [Fact]
    public void ABadReplyOrNoReplyStartsTheLoadOverAndKeepsTheCards()
    {
        // No rows (expect_rows below 0 with ret_code 0), an error reply without rows, no reply at all.
        foreach (string bad in new[] { Reply(0, -1), "{\"ret_code\":1001,\"err_msg\":\"fail\"}", null })
        {
            // Removed first so the log listener does not rewrite the file; for the null case the
            // file is then deleted so nothing answers.
            rings.Remove(1);
            if (bad == null)
                File.Delete(Path.Combine(server.Www, "v1/node/circle_geo_list.json"));
            else
                rings[1] = bad;
            int requests = urls.Count;
            // The latitude moves by the request count, e.g. N + 0.003 after three requests, so
            // every pass sends a new fix.
            Native("Scene_GetGPSback", Gps(N + 0.001 * urls.Count, E));
            Assert.True(EngineLoop.RunUntil(() => urls.Count > requests));
            Assert.True(EngineLoop.RunUntil(() => UpdatePhotoRefresh.Instance.IsOk));
            // Exactly one request: after a failed ring 1, rings 2 and 3 are not asked for.
            Assert.Equal(requests + 1, urls.Count);
            Assert.Equal(ABCrequestState.A, SkyDataManager.Instance.RequestState);
            Assert.Equal(1, ItemStoryManager.Instance.DataState);
            Assert.Empty(SkyDataManager.Instance.ABCitem);
            Assert.Equal(3, Cards.Count);
        }
        // A failing load reports an error code to the native app.
        Assert.True(Told("Scene_ScreenError", "\"Unity3D\":\"15001\""));
    }

    [Fact]
    public void ACardIsDraggedFlownToTheCameraAndBackAndManyAreGatheredAndReturned()
    {
        // The phone held upright (the gyro's attitude) turns the camera to the cards; the finger
        // pressed on a card's face and moved drags it.
        HostExample.Deliver("@gyro 0 0 0 90 0 0");
        // Sixty frames let the camera turn to the gyro's attitude before the card's screen point
        // is taken.
        EngineLoop.RunFrames(60);
        ItemStory card = RestingCard("20161001");
        Camera camera = SkySceneManager.Instance.MainCamera;
        Vector3 press = camera.WorldToScreenPoint(card.transform.position);
        Mouse(press, "down", 3);
        Mouse(press + new Vector3(300, 0, 0), "move", 3);
        Assert.True(card.cg.GetComponent<ItemDrag>().ISdragMove);
        // The refresh is held off while a card is dragged.
        Assert.False(UpdatePhotoRefresh.Instance.IsOk);
        // The card follows the finger's 300-pixel move to within one pixel.
        Assert.InRange(camera.WorldToScreenPoint(card.transform.position).x - press.x, 299, 301);
        Mouse(press + new Vector3(300, 0, 0), "up", 1);
        Assert.True(card.IsState<IS_Stay>() && ItemStoryManager.Instance.IsState<IMS_Stay>() && UpdatePhotoRefresh.Instance.IsOk);
        EngineLoop.RunFrames(3);

        // A tap flies the card to the camera's "Photo" point; the button under it brings it back.
        Vector3 home = card.transform.position;
        press = camera.WorldToScreenPoint(card.transform.position);
        Mouse(press, "down", 1);
        Mouse(press, "up", 1);
        // Flying a card out tells the native app value 0.
        Assert.True(Told("Scene_Controlui", "\"value\":\"0\""));
        GameObject button = UIMainPlanManager.Instance.ButtonGameObject;
        Assert.True(EngineLoop.RunUntil(() => button.GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).IsName("temp2")));
        // Distance zero to three decimal places: the card sits on the camera's Photo point.
        Assert.Equal(0, Vector3.Distance(camera.transform.Find("Photo").position, card.transform.position), 3);
        HostExample.Deliver("@tap ButtonGameObject/Send");
        Assert.True(native.Any(c => c.Contains("Scene_FlyOnePhoto") && c.Contains("\"storyInfo\":{\"nid\":\"20161001\"")));
        HostExample.Deliver("@tap ButtonGameObject/Return");
        Assert.True(EngineLoop.RunUntil(() => ItemStoryManager.Instance.IsState<IMS_Stay>()));
        Assert.Equal(0, Vector3.Distance(home, card.transform.position), 3);
        Assert.Equal("A", card.transform.parent.name);

        // Gathering takes the cards the load found along the wand; the native app's state 1 shows
        // the buttons again, and the phone's return brings them home.
        List<ItemStory> found = Cards.Values.ToList();
        Assert.All(found, c => Assert.True(EngineLoop.RunUntil(() => c.IsState<IS_Stay>())));
        Vector3[] places = found.Select(c => c.transform.position).ToArray();
        // State 0 starts the gather; state 1 later lets the buttons show again.
        Native("Scene_FlyManyPhoto", "{\"state\":\"0\"}");
        Assert.True(ItemStoryManager.Instance.IsState<IMS_FlyMany>());
        Assert.True(Told("Scene_Controlui", "\"value\":\"5\""));
        GameObject wand = ItemStoryManager.Instance.GetComponent<MoveToMagicWand>().Wand;
        Assert.True(EngineLoop.RunUntil(() => UIMainPlanManager.Instance.UItishi.transform.Find("Text").GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).IsName("temp2")));
        // The gathered cards are checked only to one decimal place around the wand.
        Assert.All(found, c => Assert.Equal(0, Vector3.Distance(wand.transform.position, c.transform.position), 1));
        Native("Scene_FlyManyPhoto", "{\"state\":\"1\"}");
        HostExample.Deliver("@tap ButtonGameObject/ReturnAll");
        Assert.True(EngineLoop.RunUntil(() => ItemStoryManager.Instance.IsState<IMS_Stay>()));
        // Each card returns to the place recorded before the gather, in the same order.
        for (int i = 0; i < found.Count; i++)
            Assert.Equal(0, Vector3.Distance(places[i], found[i].transform.position), 3);
    }

    [Fact]
    public void APhotoIsWrittenAsJpegAndTheNativeAppIsToldItsPath()
    {
        Native("Scene_Photograph", "{}");
        Assert.True(EngineLoop.RunUntil(() => Told("Scene_Photograph", "\"url\"")));
        string told = native.Last(c => c.Contains("Scene_Photograph"));
        // The JSON starts at the first '{' of the recorded call; its url field holds the written
        // file's path.
        string path = LitJson.JsonMapper.ToObject(told.Substring(told.IndexOf('{')))["url"].ToString();
        Assert.StartsWith(FileConfig.GetPath("/paizhao") + "/sky_", path);
        Assert.True(new FileInfo(path).Length > 0);
        // The gyro controller is on again after the shot.
        Assert.True(SkySceneManager.Instance.Camera.GetComponent<EvteTia.SkyGyroController>().enabled);
    }

    [Fact]
    public void TheGpsTimerAsksForTheRingsWhereTheLocationDeviceIs()
    {
        // The host's location device is moved away from N, E, so the request shows which position
        // the timer used.
        HostExample.Deliver("@gps 39.9071 116.429");
        Native("Scene_getState", "{\"state\":\"0\"}");
        Native("Scene_getState", "{\"state\":\"1\"}");
        // The request lists longitude before latitude.
        Assert.True(EngineLoop.RunUntil(() => urls.Any(u => u.Contains("ring=1&geo_lng=116.429&geo_lat=39.9071"))));
    }

    [Fact]
    public void AnUploadedPhotoWaitsUnderTheCameraAndASwipeUpSendsItIntoCellA()
    {
        // On the PC the photo's story is the first near card's.
        Native("Scene_Photograph_up", "{}");
        Assert.True(ItemStoryManager.Instance.IsState<IMS_Photo>());
        ItemStory photo = ItemStoryManager.Instance.PhotoItemQueue.Peek();
        Assert.Equal("PhotoItem", photo.name);
        Assert.True(photo.IsState<IS_poto>());
        Transform carrier = photo.transform.parent;
        // The photo waits on a carrier that is a child of the camera and moves with it.
        Assert.Same(SkySceneManager.Instance.Camera.transform, carrier.parent);
        Assert.True(UIMainPlanManager.Instance.UItishi.GetComponent<Uploadtheprompt>().UItishiOBj[4].activeSelf);

        // The finger slides up the screen.
        Mouse(new Vector3(540, 400, 0), "down", 1);
        Mouse(new Vector3(540, 900, 0), "move", 1);
        Mouse(new Vector3(540, 900, 0), "up", 1);
        Assert.True(photo.IsState<IS_PotoMove>());
        // The carrier is detached from the camera once the photo starts moving.
        Assert.Null(carrier.parent);
        // The photo is renamed "photo" when it arrives and becomes an ordinary card of its story.
        Assert.True(EngineLoop.RunUntil(() => photo.name == "photo"));
        Assert.Same(photo, Cards[photo.Story.nid]);
        Assert.Equal("A", photo.transform.parent.name);
        Assert.True(photo.IsState<IS_Stay>());
        Assert.NotNull(photo.cg.GetComponent<ItemDrag>());
        Assert.Empty(ItemStoryManager.Instance.PhotoItemQueueMove);
    }

    [Fact]
    public void OnThePhoneACardsImageComesFromTheNativeApp()
    {
        string platform = Environment.GetEnvironmentVariable("UNITY_PLATFORM");
        Environment.SetEnvironmentVariable("UNITY_PLATFORM", "Android");
        // A folder beside the reply folder stands for the phone's pictures, holding a PNG named
        // after the story.
        string pictures = server.Www + "-phone";
        Directory.CreateDirectory(pictures);
        File.WriteAllBytes(Path.Combine(pictures, "p20161004.png"), new Texture2D(8, 6).EncodeToPNG());
        Environment.SetEnvironmentVariable("PHONE_PICTURES", pictures);
        try
        {
            // A new card's animation asks for its picture, which the phone holds.
            rings[1] = Reply(0, 1, Story("20161004", 39.907, 116.428));
            WalkTo(N + 0.001, E);
            ItemStory card = Cards["20161004"];
            string id = card.Story.pic.id;
            // The scene asks the native app with the picture id and 2, then after the callback
            // asks for the bytes.
            Assert.True(EngineLoop.RunUntil(() => native.Contains("getImage " + id + " 2")));
            HostExample.Deliver("SkyNativeManager Native_GetImageCallBack " + id + "|2");
            Assert.True(EngineLoop.RunUntil(() => native.Contains("getImageByte " + id + " 2")));
            Assert.Equal(8, card.cg.GetComponent<Renderer>().material.mainTexture.width);
        }
        finally
        {
            // Restored so later tests run on the platform they started with.
            Environment.SetEnvironmentVariable("UNITY_PLATFORM", platform);
        }
    }
}
