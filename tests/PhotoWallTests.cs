using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using StandIn;
using UnityEngine;
using Xunit;

/// <summary>
/// The ElviLor program's photo wall as the host runs it: ElviLorStartup (and the gyro control its
/// scene holds) started afresh for each test, the "photo" scene opened by the program's own
/// scene loading, the server's replies and pictures served by the stand-in server from a folder
/// the tests write, native messages delivered as the native app sends them; the message table
/// starts empty, as in a fresh start, and is left empty. The photo prefabs
/// are given what they hold in the app (renderers, the item's parts, the grid editor's places);
/// a blank placeholder has none of it.
/// </summary>
public class PhotoWallTests : IDisposable
{
    /// <summary>
    /// Shared by every test in the class: the server and the picture files below are set up once,
    /// while each test rewrites only the reply files it needs.
    /// </summary>
    static readonly string Www = Path.Combine(AppRun.Root, "photowall");
    static readonly StandInServer Server;
    /// <summary>
    /// Expected places of ring-1 photos in creation order, compared with Near, so they must match
    /// to 0.01. For example, i=0 gives (0, 0, 12), and i=1 gives about (6.78, 1, 9.90); y cycles 0,
    /// 1, 2.
    /// </summary>
    static readonly Vector3[] SlotsA = Enumerable.Range(0, 20).Select(i => new Vector3(12 * Mathf.Sin(i * 0.6f), i % 3, 12 * Mathf.Cos(i * 0.6f))).ToArray();
    /// <summary>
    /// Offsets of outer-ring photos from their GPS dot, e.g. i=2 gives (6, 2, -4); only five,
    /// because a sixth photo on the same dot is not created.
    /// </summary>
    static readonly Vector3[] SlotsB = Enumerable.Range(0, 5).Select(i => new Vector3(3 * i, i, -2 * i)).ToArray();
    /// <summary>
    /// AppRun.Log keeps growing across tests, so Log() skips everything before this index and sees
    /// only the current test's lines.
    /// </summary>
    readonly int m_logStart;

    static PhotoWallTests()
    {
        // Reply writes into this folder, so it has to exist before the first test.
        Directory.CreateDirectory(Path.Combine(Www, "v1/node"));
        Server = new StandInServer(Www);
        // The same 8 by 6 PNG is written under all four width suffixes for every picture id, so
        // the tests' check for a texture width of 8 holds whichever file is fetched.
        foreach (string id in new[] { "p1", "p2", "p3", "up1", "guide1" })
            foreach (string width in new[] { "360", "180", "100", "40" })
                File.WriteAllBytes(Path.Combine(Www, id + ".jpg@!lanmezo-style-adaptiveh-" + width + "w-90q"), new Texture2D(8, 6).EncodeToPNG());
    }

    public PhotoWallTests()
    {
        // Taken before StartProgram, so the startup requests of this test are counted.
        m_logStart = AppRun.Log.Count;
        // Default reply: ret_code is the quoted string "0" with err_msg "ok"; tests needing
        // another reply overwrite the file and call StartProgram again.
        Reply("circle_geo_list.json", "\"0\"", "ok", Photo("101", "p1", 39.9065, 116.4282, 1600, 900), Photo("102", "p2", 39.9081, 116.4310, 900, 1600), Photo("103", "p3", 39.9040, 116.4252, 1024, 768));
        PlayerPrefs.SetString("native_baseURL", Server.BaseUrl);
        PlayerPrefs.SetInt("UPLOAD2", 0);
        StartProgram();
    }

    public void Dispose()
    {
        // Leaves no program objects behind for the next test's constructor.
        TestEngine.FreshStart();
    }

    /// <summary>The ElviLor program from its start until its photo scene is open.</summary>
    static void StartProgram()
    {
        // Resetting first lets tests restart the program mid-test (the Android and failure tests)
        // without keeping the earlier run's objects.
        TestEngine.FreshStart();
        BuildPrefabs();
        HostExample.CreateStartObject("ElviLorStartup", new Dictionary<string, string>());
        HostExample.CreateStartObject("ElviLorGyroController", new Dictionary<string, string>());
        // Fails the test here if the photo scene never gets its item manager within RunUntil's
        // default limit.
        Assert.True(EngineLoop.RunUntil(() => PhotoScene.Instance != null && PhotoScene.Instance.itemManager != null));
    }

    /// <summary>
    /// Valid only once StartProgram has returned; before that, PhotoScene.Instance may be null.
    /// </summary>
    static ItemManager Manager { get { return PhotoScene.Instance.itemManager; } }

    /// <summary>
    /// Returns null for a nid that was never created, which the outer-ring test relies on for "d5".
    /// </summary>
    static ItemData Item(string nid) { return Manager.FindItemData(nid); }

    /// <summary>
    /// Builds one photo entry; the uri is "/pic/" plus the picture id plus ".jpg", e.g.
    /// "/pic/p1.jpg" for "p1", matching the files written above.
    /// </summary>
    static string Photo(string nid, string pic, double lat, double lng, int width, int height)
    {
        return "{\"nid\":\"" + nid + "\",\"geo\":{\"latitude\":" + lat + ",\"longitude\":" + lng + "},\"pic_ids\":[{\"uri\":\"/pic/" + pic + ".jpg\",\"size\":1024,\"width\":" + width + ",\"height\":" + height + "}]}";
    }

    static void Reply(string file, string retCode, string errMsg, params string[] photos)
    {
        // retCode is inserted unquoted, so callers pass "\"0\"" for a string code; total_rows is
        // simply the number of photos given, and an empty list gives an empty data array.
        File.WriteAllText(Path.Combine(Www, "v1/node", file), "{\"ret_code\":" + retCode + ",\"err_msg\":\"" + errMsg + "\",\"total_rows\":" + photos.Length + ",\"data\":[" + string.Join(",", photos) + "]}");
    }

    static void Native(string fun, string data)
    {
        // data is inserted as raw JSON, so callers pass an object literal such as "{}" rather than
        // a quoted string.
        HostExample.Deliver("ElviLorStartup Native_CallBack {\"fun\":\"" + fun + "\",\"data\":" + data + "}");
    }

    List<string> Log(string part)
    {
        // Copies the matching lines while holding the list's lock, so an entry added during the
        // read is not seen half-way.
        lock (AppRun.Log)
            return AppRun.Log.Skip(m_logStart).Where(l => l.Contains(part)).ToList();
    }

    List<string> Requests(string query)
    {
        // Callers end their query with "&", so "?ring=1&" cannot match a longer ring number or
        // another parameter prefix.
        return Log("Http circle_geo_list: GET ").Where(l => l.Contains(query)).ToList();
    }

    static bool AllWaiting(int count)
    {
        // The wall counts as settled only when the count matches and the manager and each item are
        // in their wait states; an item still entering fails it.
        return Manager.GetItmeDataObjectCount() == count && Manager.GetItemManagerState() == ItemManagerState.MANAGER_WAIT
            && Manager.GetItemObjectDict().Values.All(d => d.GetItemSate() == ItemState.ITEM_WAIT);
    }

    static bool Near(Vector3 a, Vector3 b) { return Vector3.Distance(a, b) < 0.01f; }

    /// <summary>A line of the finger, as the host delivers it, and the frame that sees it.</summary>
    static void Deliver(string line)
    {
        // Delivering and ticking once makes each input line take effect in its own frame, so down,
        // move and up are seen separately.
        HostExample.Deliver(line);
        EngineLoop.Tick();
    }

    /// <summary>The finger pressed on the photo where the camera shows it, and lifted.</summary>
    static void Tap(ItemData photo)
    {
        // Taps where the camera currently shows the photo, so a moved or re-parented photo is
        // still hit.
        Vector3 at = Camera.main.WorldToScreenPoint(photo.ItemGameObject.transform.position);
        Deliver("@mouse " + at.x + " " + at.y + " down");
        Deliver("@mouse " + at.x + " " + at.y + " up");
    }

    static void BuildPrefabs()
    {
        // The host's places, which the assertions below compare with.
        PhotoWallScene.Prefabs();
    }

    /// <summary>
    /// The server returns the same file whatever the query, so rings 2 and 3 receive photos 101–103
    /// again; the checks below show each photo is created once, in ring 1. Requests use the
    /// program's default position until a GPS fix arrives.
    /// </summary>
    [Fact]
    public void Job1_ThreeRingsAreLoadedAndThePhotosEnterOnTheirPlacesThenAGpsFixReloadsThere()
    {
        Assert.True(EngineLoop.RunUntil(() => AllWaiting(3), 3000));
        List<string> rings = Log("Http circle_geo_list: GET " + Server.BaseUrl + "v1/node/circle_geo_list.json");
        Assert.Equal(3, rings.Count);
        for (int ring = 1; ring <= 3; ring++)
            Assert.EndsWith("?ring=" + ring + "&geo_lng=116.42811&geo_lat=39.906387&page=0", rings[ring - 1]);
        string[] nids = { "101", "102", "103" };
        for (int i = 0; i < 3; i++)
        {
            ItemData data = Item(nids[i]);
            Assert.Equal(1, data.Ring);
            // Both the stored place and the object's actual local position must equal the slot in
            // creation order.
            Assert.True(Near(SlotsA[i], data.ObjectPosition) && Near(SlotsA[i], data.ItemGameObject.transform.localPosition));
            Assert.Equal(8, data.ItemGameObject.GetComponent<Renderer>().material.mainTexture.width);
        }
        Assert.Single(Log("CreateItem 102 ring 1"));

        // x is taken as latitude and y as longitude, as the expected query
        // geo_lng=116.5&geo_lat=39.95 shows.
        Native("Scene_GetGPSback", "{\"x\":\"39.95\",\"y\":\"116.5\",\"z\":\"40\",\"LAccuracy\":\"10\",\"HAccuracy\":\"10\"}");
        Assert.True(EngineLoop.RunUntil(() => Requests("?ring=3&geo_lng=116.5&geo_lat=39.95&").Count == 1, 300));
    }

    /// <summary>
    /// Waiting times are measured with Time.time from the moment the previous load settles back to
    /// MANAGER_WAIT.
    /// </summary>
    [Fact]
    public void ReloadsComeEverySixtySecondsAfterThirtyForASmallMoveAndAtOnceForALargeOne()
    {
        // The timers count the seconds spent waiting after a load.
        Func<int, bool> loaded = n => Requests("?ring=3&").Count == n && Manager.GetItemManagerState() == ItemManagerState.MANAGER_WAIT;
        Assert.True(EngineLoop.RunUntil(() => loaded(1), 3000));
        float waiting = Time.time;
        Assert.True(EngineLoop.RunUntil(() => Requests("?ring=1&").Count == 2, 3000));
        Assert.InRange(Time.time - waiting, 59f, 62.5f);

        Assert.True(EngineLoop.RunUntil(() => loaded(2), 300));
        waiting = Time.time;
        // Moves 0.001013 degrees north of the default latitude 39.906387, the small move.
        Native("Scene_GetGPSback", "{\"x\":\"39.9074\",\"y\":\"116.42811\",\"z\":\"0\",\"LAccuracy\":\"5\",\"HAccuracy\":\"5\"}");
        Assert.True(EngineLoop.RunUntil(() => Requests("?ring=1&").Count == 3, 3000));
        Assert.InRange(Time.time - waiting, 29f, 32.5f);
        // The 30-second reload uses the newly reported latitude.
        Assert.Single(Requests("?ring=1&geo_lng=116.42811&geo_lat=39.9074&"));

        Assert.True(EngineLoop.RunUntil(() => loaded(3), 300));
        waiting = Time.time;
        // Moves about 0.0226 degrees north of the previous fix, large enough to reload within 1.5
        // seconds.
        Native("Scene_GetGPSback", "{\"x\":\"39.93\",\"y\":\"116.42811\",\"z\":\"0\",\"LAccuracy\":\"5\",\"HAccuracy\":\"5\"}");
        Assert.True(EngineLoop.RunUntil(() => Requests("?ring=1&").Count == 4, 3000));
        Assert.InRange(Time.time - waiting, 0f, 1.5f);
    }

    [Fact]
    public void OnAPhoneTheScanModeEndingBeforeTheFirstGpsFixStartsOneReloadLoop()
    {
        // Changed for this test only; the finally block clears it even when an assertion throws.
        Environment.SetEnvironmentVariable("UNITY_PLATFORM", "Android");
        try
        {
            // Restarts so the program runs under the Android setting; the constructor's run
            // started without it.
            StartProgram();
            // State 5, then state 6 ten frames later, both before the first GPS fix.
            Native("Scene_getState", "{\"state\":\"5\"}");
            EngineLoop.RunFrames(10);
            Native("Scene_getState", "{\"state\":\"6\"}");
            Native("Scene_GetGPSback", "{\"x\":\"39.906387\",\"y\":\"116.42811\",\"z\":\"40\",\"LAccuracy\":\"10\",\"HAccuracy\":\"10\"}");
            string here = "?ring=1&geo_lng=116.42811&geo_lat=39.906387&";
            Assert.True(EngineLoop.RunUntil(() => Requests(here).Count == 1 && Manager.GetItemManagerState() == ItemManagerState.MANAGER_WAIT, 3000));
            float waiting = Time.time;
            Assert.True(EngineLoop.RunUntil(() => Requests(here).Count == 2, 3000));
            // The second request arrives only after about sixty seconds, not sooner.
            Assert.InRange(Time.time - waiting, 59f, 62.5f);
        }
        finally
        {
            Environment.SetEnvironmentVariable("UNITY_PLATFORM", null);
        }
    }

    [Fact]
    public void AFailedReplyIsRetriedAboutASecondLaterAndAnEmptyFirstRingAsksForTheNewbieGuide()
    {
        // The three failures are a missing reply file, ret_code "-1", and ret_code "0" with
        // err_msg "busy".
        string[][] failures = { new string[] { null, null }, new[] { "\"-1\"", "ok" }, new[] { "\"0\"", "busy" } };
        foreach (string[] failure in failures)
        {
            string file = Path.Combine(Www, "v1/node/circle_geo_list.json");
            if (failure[0] == null)
                File.Delete(file);
            else
                Reply("circle_geo_list.json", failure[0], failure[1], Photo("101", "p1", 39.9, 116.4, 800, 600));
            // The log keeps every restart of this test, so counts are compared with the value
            // before the restart.
            int before = Requests("?ring=1&").Count;
            StartProgram();
            // StartProgram returns after the first ring-1 request has already been logged.
            Assert.Equal(before + 1, Requests("?ring=1&").Count);
            float first = Time.time;
            Assert.True(EngineLoop.RunUntil(() => Requests("?ring=1&").Count == before + 2, 300));
            Assert.InRange(Time.time - first, 0.9f, 2.2f);
            // Counted over the whole test: no failure ever moves on to ring 2 or creates an item.
            Assert.Empty(Requests("?ring=2&"));
            Assert.Equal(0, Manager.GetItmeDataObjectCount());
        }

        // A successful but empty ring 1 makes the program ask for newbie_guide_list.json, whose
        // photo is placed in ring 1.
        Reply("circle_geo_list.json", "\"0\"", "ok");
        Reply("newbie_guide_list.json", "\"0\"", "ok", Photo("9", "guide1", 39.9, 116.4, 800, 600));
        StartProgram();
        Assert.True(EngineLoop.RunUntil(() => AllWaiting(1), 3000));
        // The guide request is logged under the same "Http circle_geo_list" prefix, with its own
        // file name.
        Assert.Single(Log("Http circle_geo_list: GET " + Server.BaseUrl + "v1/node/newbie_guide_list.json"));
        Assert.Equal(1, Item("9").Ring);
    }

    [Fact]
    public void PhotosOfTheOuterRingsStandOnTheirGpsDotFiveAtMost()
    {
        Assert.True(EngineLoop.RunUntil(() => AllWaiting(3), 3000));
        // The manager's current position is set directly so that the dot cells are computed from
        // known numbers.
        Manager.m_currentN = 39.9f;
        Manager.m_currentE = 116.4f;
        // 0.006 degrees north is 7.2 cells of 2, i.e. cell 3, whose centre 7 times 20 is 140;
        // 0.0035 east is cell 2, centre 5, i.e. 100; no difference at all counts as the cell below.
        for (int i = 0; i < 6; i++)
            Manager.CreateItem(new ItemData { nid = "d" + i, width = 800, height = 600, itemGpsN = 39.906, itemGpsE = 116.4035 }, 2);
        // 39.894 is 0.006 degrees south, giving -140, and the equal longitude gives -20.
        Manager.CreateItem(new ItemData { nid = "s", width = 800, height = 600, itemGpsN = 39.894, itemGpsE = 116.4 }, 3);

        for (int i = 0; i < 5; i++)
        {
            Vector3 position = Item("d" + i).ObjectPosition;
            Assert.Equal(new Vector3(140, 0, 100), Item("d" + i).DOtVector3);
            // For example, d2 lies at x 140 + 6 = 146 and z 100 − 4 = 96, raised 8 to 14 above its
            // offset's y.
            Assert.True(Near(new Vector3(140 + SlotsB[i].x, position.y, 100 + SlotsB[i].z), position));
            Assert.InRange(position.y - SlotsB[i].y, 8f, 14f);
        }
        Assert.Null(Item("d5"));
        Assert.Equal(new Vector3(-140, 0, -20), Item("s").DOtVector3);
        // In ring 3, the photo stands on the dot itself in x and z.
        Assert.True(Near(new Vector3(-140, Item("s").ObjectPosition.y, -20), Item("s").ObjectPosition));
    }

    [Fact]
    public void Job2_AClickedPhotoComesToTheCameraAndGoesBackOnTheNativeReply()
    {
        // A photo tapped while it still comes in does not open, and leaves the wall waiting for the next tap.
        Assert.True(EngineLoop.RunUntil(() => Item("101") != null && Item("101").ItemGameObject.activeInHierarchy
            && Item("101").GetItemSate() == ItemState.ITEM_INIT && Manager.GetItemManagerState() == ItemManagerState.MANAGER_WAIT, 3000));
        Tap(Item("101"));
        // The ignored tap must not stop the wall from settling.
        Assert.True(EngineLoop.RunUntil(() => AllWaiting(3), 3000));
        ItemData photo = Item("101");
        Tap(photo);
        // The click is reported to the native side with the photo's nid.
        Assert.True(EngineLoop.RunUntil(() => Log("U2N {\"fun\":\"Scene_FlyOnePhoto\",\"data\":{\"storyInfo\":{\"nid\":\"101\"").Count == 1, 300));
        Assert.Equal(ItemManagerState.MANAGER_CLICK, Manager.GetItemManagerState());
        Assert.Equal(ItemState.ITEM_CLICK, photo.GetItemSate());
        // While opened, the photo hangs under ElviLorManager, 15 units in front of it.
        Assert.Same(ElviLorManager.instance.transform, photo.ItemGameObject.transform.parent);
        Assert.True(Near(new Vector3(0, 0, 15), photo.ItemGameObject.transform.localPosition));

        // An empty data object is enough to send the photo back.
        Native("Scene_FlyOnePhoto", "{}");
        Assert.True(EngineLoop.RunUntil(() => AllWaiting(3), 300));
        // Back under the scene, at its stored place.
        Assert.Same(PhotoScene.Instance.transform, photo.ItemGameObject.transform.parent);
        Assert.True(Near(photo.ObjectPosition, photo.ItemGameObject.transform.localPosition));

        // Photos of the third ring do not open.
        Item("101").Ring = 3;
        Tap(Item("101"));
        EngineLoop.RunFrames(60);
        Assert.Equal(ItemManagerState.MANAGER_WAIT, Manager.GetItemManagerState());
        // Still only the one message from the earlier tap since the test began.
        Assert.Single(Log("U2N {\"fun\":\"Scene_FlyOnePhoto\""));
    }

    [Fact]
    public void Job3_AllPhotosAreGatheredAndReleasedOnTheNativeMessages()
    {
        Assert.True(EngineLoop.RunUntil(() => AllWaiting(3), 3000));
        // The state changes as soon as the message is delivered, before any frame runs.
        Native("Scene_FlyManyPhoto", "{\"state\":\"0\"}");
        Assert.Equal(ItemManagerState.MANAGER_GATHER, Manager.GetItemManagerState());
        // Waits for the native reply with exactly this data string.
        Assert.True(EngineLoop.RunUntil(() => Log("U2N {\"fun\":\"Scene_FlyManyPhoto\",\"data\":{\"array\":\"00000\"}}").Count == 1, 300));
        foreach (ItemData data in Manager.GetItemObjectDict().Values)
        {
            Assert.Equal(ItemState.ITEM_GATHER, data.GetItemSate());
            // Gathered photos share world position (0, 0, 10) and shrink below 0.02 scale.
            Assert.True(Near(new Vector3(0, 0, 10), data.ItemGameObject.transform.position));
            Assert.True(data.ItemGameObject.transform.localScale.x < 0.02f);
        }

        // State 1 returns each photo to its stored place at unit scale.
        Native("Scene_FlyManyPhoto", "{\"state\":\"1\"}");
        Assert.True(EngineLoop.RunUntil(() => AllWaiting(3) && Manager.GetItemObjectDict().Values.All(d =>
            Near(d.ObjectPosition, d.ItemGameObject.transform.localPosition) && Near(Vector3.one, d.ItemGameObject.transform.localScale)), 300));
    }

    [Fact]
    public void Job4_APhotoIsDraggedAndPinchedAndALongPressOnEmptySpaceReloads()
    {
        Assert.True(EngineLoop.RunUntil(() => AllWaiting(3), 3000));
        ItemData photo = Item("101");
        GameObject go = photo.ItemGameObject;
        Camera camera = Camera.main;
        Vector3 at = camera.WorldToScreenPoint(go.transform.position);
        Deliver("@mouse " + at.x + " " + at.y + " down");
        Deliver("@mouse " + (at.x + 100) + " " + at.y + " move");
        Deliver("@mouse " + (at.x + 200) + " " + at.y + " move");
        // The photo follows the finger; the screen x must match when rounded to one decimal place.
        Assert.Equal(at.x + 200, camera.WorldToScreenPoint(go.transform.position).x, 1);
        // Both markers are shown while dragging; Buff is hidden again on release.
        Assert.True(photo.itemObject.Buff.activeSelf && photo.itemObject.boderGlow.activeSelf);
        Deliver("@mouse " + (at.x + 200) + " " + at.y + " up");
        Assert.False(photo.itemObject.Buff.activeSelf);

        // Two fingers pinching in push it further along the view; spreading out pulls it nearer.
        float distance = Vector3.Distance(camera.transform.position, go.transform.position);
        at = camera.WorldToScreenPoint(go.transform.position);
        // Two fingers 200 pixels apart, then 100 apart: a pinch inward.
        Deliver("@touches " + (at.x - 100) + " " + at.y + " " + (at.x + 100) + " " + at.y);
        // While pinched, the photo hangs under ElviLorManager.
        Assert.Same(ElviLorManager.instance.transform, go.transform.parent);
        Deliver("@touches " + (at.x - 50) + " " + at.y + " " + (at.x + 50) + " " + at.y);
        // Two frames without touches end the pinch, and the photo returns to the scene.
        Deliver("@touches");
        Deliver("@touches");
        Assert.Same(PhotoScene.Instance.transform, go.transform.parent);
        Assert.True(Vector3.Distance(camera.transform.position, go.transform.position) > distance);
        distance = Vector3.Distance(camera.transform.position, go.transform.position);
        // Spreading 100 pixels apart to 200 pulls the photo nearer.
        Deliver("@touches " + (at.x - 50) + " " + at.y + " " + (at.x + 50) + " " + at.y);
        Deliver("@touches " + (at.x - 100) + " " + at.y + " " + (at.x + 100) + " " + at.y);
        Deliver("@touches");
        Deliver("@touches");
        Assert.True(Vector3.Distance(camera.transform.position, go.transform.position) < distance);

        // A long press, on nothing, shows the refresh marker and reloads half a second later.
        int loads = Requests("?ring=1&").Count;
        // Delivered without a tick, so the press stays held while the frames below run.
        HostExample.Deliver("@mouse 300 400 down");
        Assert.True(EngineLoop.RunUntil(() => GameObject.Find("UpdatePhotoRefreshObject") != null, 60));
        // The marker appears before any reload is requested.
        Assert.Equal(loads, Requests("?ring=1&").Count);
        // The reload follows within 30 more frames, and the press is released afterwards.
        Assert.True(EngineLoop.RunUntil(() => Requests("?ring=1&").Count == loads + 1, 30));
        HostExample.Deliver("@mouse 300 400 up");
    }

    [Fact]
    public void Job5_AnUploadedPhotoWaitsUnderTheCameraAndASlideUpFliesItToItsPlace()
    {
        Assert.True(EngineLoop.RunUntil(() => AllWaiting(3), 3000));
        // The uploaded photo does not keep nid 500; it is found by isPhoto instead.
        Native("Scene_Photograph_up", "{\"storyJson\":" + Photo("500", "up1", 39.9064, 116.4281, 1600, 1200) + "}");
        ItemData photo = Manager.GetItemObjectDict().Values.Single(d => d.isPhoto);
        Assert.StartsWith("XXX", photo.nid);
        Assert.Equal(ItemManagerState.MANAGET_PHOTOGRAPH, Manager.GetItemManagerState());
        Assert.Same(ElviLorManager.instance.transform, photo.ItemGameObject.transform.parent);
        // Exact position, not Near: the waiting spot is fixed under the camera's manager.
        Assert.Equal(new Vector3(0, -9, 6.5f), photo.ItemGameObject.transform.localPosition);
        // The picture arrives within 120 frames, with the 8-pixel width of the served file.
        Assert.True(EngineLoop.RunUntil(() => photo.ItemGameObject.GetComponent<Renderer>().material.mainTexture != null
            && photo.ItemGameObject.GetComponent<Renderer>().material.mainTexture.width == 8, 120));
        // A second upload before the slide waits behind the first.
        Native("Scene_Photograph_up", "{\"storyJson\":" + Photo("501", "up1", 39.9064, 116.4281, 1600, 1200) + "}");
        ItemData second = Manager.GetItemObjectDict().Values.Single(d => d.isPhoto && d != photo);

        // The slide of the finger (the input's own "EventSlide"), upwards.
        Action slide = () =>
        {
            for (int y = 200; y <= 600; y += 50)
                Deliver("@mouse 500 " + y + (y == 200 ? " down" : " move"));
            Deliver("@mouse 500 600 up");
        };
        slide();
        IS_PotoUpMove flight;
        // The slide attaches IS_PotoUpMove to the first upload only, and the manager stays in
        // photograph state while the second is pending.
        Assert.True(photo.ItemGameObject.TryGetComponent(out flight));
        Assert.Equal(ItemManagerState.MANAGET_PHOTOGRAPH, Manager.GetItemManagerState());
        Assert.Equal(new Vector3(0, -9, 6.5f), second.ItemGameObject.transform.localPosition);
        // After landing, the photo is an ordinary wall photo in the fourth slot, after photos
        // 101–103.
        Assert.True(EngineLoop.RunUntil(() => photo.GetItemSate() == ItemState.ITEM_WAIT, 600));
        Assert.False(photo.isPhoto);
        Assert.True(Near(SlotsA[3], photo.ObjectPosition));
        Assert.True(Near(PhotoScene.Instance.transform.TransformPoint(SlotsA[3]), photo.ItemGameObject.transform.position));
        // The flight component removes itself within two frames of landing.
        Assert.True(EngineLoop.RunUntil(() => !photo.ItemGameObject.TryGetComponent(out flight), 2));

        // The next slide sends the second, and the manager waits again.
        slide();
        Assert.True(second.ItemGameObject.TryGetComponent(out flight));
        // With no upload left waiting, the manager returns to MANAGER_WAIT as soon as the second
        // flight starts.
        Assert.Equal(ItemManagerState.MANAGER_WAIT, Manager.GetItemManagerState());
    }
}
