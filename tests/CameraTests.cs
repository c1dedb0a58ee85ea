/*
 * Tests the camera layer through two pages served from the test server's cam folder. The static
 * constructor writes each page together with its Lua scripts, JSON replies, image-target dataset,
 * model bundles and video before any test runs. Each test opens a page with AppRun and drives the
 * engine loop frame by frame. Before an action it takes the log count as a mark; afterwards it
 * reads back only the "LUA: " lines logged since then. Camera frames go in through VuforiaDevice,
 * target finds and losses arrive as "@target" host messages, and device fields the camera API
 * never reads back are read by reflection.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using Elvilor.Camera;
using UnityEngine;
using UnityEngine.Video;
using Vuforia;
using Xunit;

public class CameraTests : IClassFixture<AppRun>
{
    static readonly string Base = AppRun.Server.BaseUrl + "cam/";
    /// <summary>
    /// Every target script defines all ten of these names. Each prints "target\thook", so a test
    /// sees exactly which hooks a target type calls: t_lua uses startload/endload, and t_gen uses
    /// load_start/load_end.
    /// </summary>
    static readonly string[] Hooks = { "startload", "endload", "startscanning", "endscanning", "losescanning",
        "load_start", "load_end", "on_show", "on_hide", "target_lost" };

    static CameraTests()
    {
        Directory.CreateDirectory(Path.Combine(AppRun.Www, "cam"));
        // On load the script turns the barcode scanner on. Each scanned code is printed, the
        // scanner is switched off (so one frame yields one request), and the code is sent for
        // checking. The reply line prints the raw text, then ParseMessage_QRCodeVerifyRespond's
        // result, then the four fields of ParseMessage_VerifyQRCode.
        Write("qr.lua", "function scriptloaded() GetCurrentSCamera():SetBarcodeScannerEnabled(true) end\n" +
            "function qrcode_scanned(text, id) print('qr', text) GetCurrentSCamera():SetBarcodeScannerEnabled(false) SendBarcodeCheckRequest(text) end\n" +
            "function recv_verify_respond(r) local v = ParseMessage_VerifyQRCode(r)\n" +
            "  print('verify', r, ParseMessage_QRCodeVerifyRespond(r), v.m_bSucceed, v.m_strURL, v.m_strApp, v.m_strPassword) end\n");
        // Code 0 parses as success with url, app and password filled. The refused and non-JSON
        // replies are checked later to parse as failure with nil fields.
        Write("verify.json", "{\"code\":0,\"url\":\"http://example.org/x\",\"app\":\"demo\",\"password\":\"pw\"}");
        Write("refused.json", "{\"code\":3}");
        Write("bad.json", "<html>oops</html>");
        AppRun.WritePage("cam/qr.json", "QR", @"{ ""lua_init"": ""/qr.lua"", ""canvas_ui"": { ""uitext_t"": { ""text"": ""Scan"" } } }");

        // Global hooks: the verify pre-check lets "t_verify" through only once Lua sets verified.
        Write("targets.lua", "verified = false\nfunction scriptloaded() GetSScanningManager():StartTrack() end\n" +
            "function recognize(s) print('recognize', s.key) return s.key ~= 't_verify' or verified end\n" +
            "function unrecognize() print('unrecognize') end\nfunction loadstart() print('loadstart') end\n" +
            "function loadend() print('loadend') end\nfunction loadprogress(p) end\n");
        // The dataset XML lists each of these seven names as a 1-by-1 ImageTarget, and each name
        // gets its own script.
        string[] targets = { "t_lua", "t_local", "t_gen", "t_video", "t_vlocal", "t_verify", "t_vids" };
        Write("ds.xml", "<?xml version=\"1.0\"?><QCARConfig><Tracking>" +
            string.Concat(targets.Select(t => "<ImageTarget name=\"" + t + "\" size=\"1 1\" />")) + "</Tracking></QCARConfig>");
        Write("ds.dat", "dat");
        foreach (string t in targets)
            Write(t + ".lua", "function awake() print('" + t + "', 'awake') end\n" +
                string.Concat(Hooks.Select(h => "function " + h + "() print('" + t + "', '" + h + "') end\n")));
        // m1 serves both t_lua and t_vids, m2 serves t_local (moved away and back by one test),
        // and m3 serves t_gen.
        foreach (string m in new[] { "m1", "m2", "m3" }) Write(m + ".bundle", "Model");
        Write("clip.mp4", "video");
        // The size and pos values here are asserted later: t_local's model gets scale (2,2,2) and
        // position (0,1,0), and t_video's player gets x position 0.5 with x/z scale 2 and 1.
        // t_verify has no res, and no node under t_vids carries a lua script.
        AppRun.WritePage("cam/targets.json", "Targets", @"{ ""lua_init"": ""/targets.lua"", ""scanning"": {
            ""dataset"": [ { ""xml"": ""/ds.xml|1"", ""dat"": ""/ds.dat|1"" } ],
            ""item"": [
              { ""name"": ""t_lua"", ""type"": ""Lua"", ""target"": { ""res"": ""/m1.bundle|Model|1"", ""lua"": ""/t_lua.lua"" } },
              { ""name"": ""t_local"", ""type"": ""LuaLocal"", ""target"": { ""res"": ""/m2.bundle|Model|1"", ""lua"": ""/t_local.lua"", ""size"": [2, 2, 2], ""pos"": [0, 1, 0] } },
              { ""name"": ""t_gen"", ""type"": ""LuaGeneric"", ""target"": { ""child"": [ { ""name"": ""g_root"", ""lua"": ""/t_gen.lua"",
                  ""res"": ""/m3.bundle|Model|1"", ""res_id"": ""g_model"", ""child"": [ { ""name"": ""g_child"" } ] } ] } },
              { ""name"": ""t_video"", ""type"": ""LuaVideo"", ""target"": { ""res"": ""/clip.mp4|1"", ""lua"": ""/t_video.lua"", ""size"": [2, 1], ""pos"": [0.5, 0] } },
              { ""name"": ""t_vlocal"", ""type"": ""LuaVideoLocal"", ""target"": { ""res"": ""/clip.mp4|1"", ""lua"": ""/t_vlocal.lua"" } },
              { ""name"": ""t_verify"", ""type"": ""Lua"", ""verify_set_id"": 7, ""target"": { ""lua"": ""/t_verify.lua"" } },
              { ""name"": ""t_vids"", ""type"": ""LuaGeneric"", ""target"": { ""child"": [ { ""name"": ""v_root"", ""res"": ""/m1.bundle|Model|1"", ""child"": [
                  { ""name"": ""v_a"", ""video"": ""/clip.mp4|1"", ""vid_id"": ""v_a_video"" }, { ""name"": ""v_b"", ""video"": ""/clip.mp4|1"", ""vid_id"": ""v_b_video"" } ] } ] } } ] } }");
    }

    static void Write(string file, string text)
    {
        File.WriteAllText(Path.Combine(AppRun.Www, "cam", file), text);
    }

    /// <summary>
    /// Print joins its arguments with tabs, so print('front', true) comes back as "front\ttrue"
    /// once the five-character prefix is cut.
    /// </summary>
    static List<string> Lua(int mark)
    {
        return AppRun.LogSince(mark).Where(l => l.StartsWith("LUA: ")).Select(l => l.Substring(5)).ToList();
    }

    static void Run(string chunk)
    {
        // Chunks run in the same Lua environment as the page scripts, so a chunk can set globals
        // such as verified that targets.lua reads.
        LUAManager.luaenv.DoString(chunk);
    }

    /// <summary>The device's own state (the torch, the focus mode), which the camera API sets but does not read back.</summary>
    static object Device(string field)
    {
        // Reads a non-public instance field of the CameraDevice singleton; the boxed result is
        // compared with Assert.Equal or Equals.
        return typeof(CameraDevice).GetField(field, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(CameraDevice.Instance);
    }

    /// <summary>A 600x400 camera frame, white, with the QR code of the text at x (its 150-pixel square centred in height).</summary>
    static void HandQrFrame(string text, int x)
    {
        // The code's 150 rows sit at rows 125 to 274 counted from the top, because (400 - 150) / 2
        // = 125.
        const int w = 600, h = 400, size = 150;
        // The BitMatrix is indexed [x, y], so matrix[i, y] is column i of code row y.
        var matrix = new ZXing.QrCode.QRCodeWriter().encode(text, ZXing.BarcodeFormat.QR_CODE, size, size);
        var pixels = Enumerable.Repeat(new Color32(255, 255, 255, 255), w * h).ToArray();
        for (int y = 0; y < size; y++)
            for (int i = 0; i < size; i++)
                if (matrix[i, y]) pixels[(h - 1 - (125 + y)) * w + x + i] = new Color32(0, 0, 0, 255);
        VuforiaDevice.SetCameraFrame(pixels, w, h);
    }

    [Fact]
    public void TheCameraStartsWithThePageAndSwitchesAsAsked()
    {
        Assert.True(AppRun.Open(Base + "qr.json"));
        SCamera camera = SCameraManager.GetCurrentSCamera();
        Assert.IsType<SVuforiaCamera>(camera);
        Assert.NotNull(camera.camera);
        Assert.True(camera.gameObject.activeInHierarchy);
        // The page starts the camera itself, and this only waits for the device to report active.
        Assert.True(EngineLoop.RunUntil(() => CameraDevice.Instance.IsActive(), 100));

        // A camera created with a start callback hears SUCCEED once the device runs again.
        camera.Stop();
        // Null means the callback has not fired yet, and the loop below waits on exactly that.
        SCameraErrorCode? started = null;
        SCameraManager.CreateCamera(SCameraType.VUFORIA, code => started = code);
        Assert.True(EngineLoop.RunUntil(() => started != null, 200));
        Assert.Equal(SCameraErrorCode.SUCCEED, started);
        Assert.True(CameraDevice.Instance.IsActive());

        int mark = AppRun.Log.Count;
        Run("local c = GetCurrentSCamera() c:SetUseFrontCamera(true) print('front', c:IsFrontCameraEnabled())\n" +
            "c:SetFlash(true)");
        // Set from C# rather than Lua. Macro has to arrive at the device as FOCUS_MODE_MACRO.
        SCameraManager.GetCurrentSCamera().SetFocusMode(SCameraFocusMode.Macro);
        Assert.Equal(new[] { "front\ttrue" }, Lua(mark));
        Assert.Equal(CameraDevice.CameraDirection.CAMERA_FRONT, CameraDevice.Instance.GetCameraDirection());
        // Flash has no getter on the device, so the torch is read from its field.
        Assert.Equal(true, Device("m_Torch"));
        Assert.Equal(CameraDevice.FocusMode.FOCUS_MODE_MACRO, Device("m_Focus"));

        // Leaving the page puts the back camera and continuous autofocus back.
        Assert.True(AppRun.Open(AppRun.HomeUrl));
        Assert.False(SCameraManager.GetCurrentSCamera().IsFrontCameraEnabled());
        Assert.Equal(CameraDevice.FocusMode.FOCUS_MODE_CONTINUOUSAUTO, Device("m_Focus"));
    }

    [Fact]
    public void AQrCodeInTheFrameReachesLuaAndItsServerCheckComesBack()
    {
        Assert.True(AppRun.Open(Base + "qr.json"));
        int mark = AppRun.Log.Count;
        // Only the middle third of the frame's width is read.
        HandQrFrame(Base + "verify.json?ticket=42", 20);
        Assert.True(EngineLoop.RunUntil(() => AppRun.LogSince(mark).Contains("二维码没识别出来."), 3000));
        Assert.Empty(Lua(mark));

        // With x = 225 the code spans columns 225 to 374, inside the middle third (200 to 399), so
        // it is read.
        HandQrFrame(Base + "verify.json?ticket=42", 225);
        // Two lines are expected: the scan's "qr" print, then the server check's "verify" print.
        Assert.True(EngineLoop.RunUntil(() => Lua(mark).Count == 2, 3000));
        // Cleared so the same frame is not read again later.
        VuforiaDevice.ClearCameraFrame();
        Assert.Equal(new[] { "qr\t" + Base + "verify.json?ticket=42",
            "verify\t" + File.ReadAllText(Path.Combine(AppRun.Www, "cam/verify.json")) + "\t0\ttrue\thttp://example.org/x\tdemo\tpw" }, Lua(mark));
        // qr.lua turned the scanner off inside qrcode_scanned.
        Assert.False(SCameraManager.GetCurrentSCamera().IsBarcodeScannerEnabled());

        // A refused code, a reply that is not JSON, and a server that never answers (10 s of frames: nil and the alert).
        var silent = new TcpListener(IPAddress.Loopback, 0);
        silent.Start();
        string[] urls = { Base + "refused.json", Base + "bad.json", "http://127.0.0.1:" + ((IPEndPoint)silent.LocalEndpoint).Port + "/check" };
        var replies = new List<string>();
        foreach (string url in urls)
        {
            // The mark is taken again for each URL, so Lua(mark)[0] is that URL's reply alone.
            mark = AppRun.Log.Count;
            // Calls the check directly from Lua, bypassing the scanner.
            Run("SendBarcodeCheckRequest('" + url + "')");
            Assert.True(EngineLoop.RunUntil(() => Lua(mark).Count == 1, 3000));
            replies.Add(Lua(mark)[0]);
        }
        silent.Stop();
        // A refused code keeps its number (3). A non-JSON reply and a missing reply both give
        // int.MinValue, and the missing reply also prints nil for the raw text.
        Assert.Equal(new[] { "verify\t{\"code\":3}\t3\tfalse\tnil\tnil\tnil",
            "verify\t<html>oops</html>\t-2147483648\tfalse\tnil\tnil\tnil",
            "verify\tnil\t-2147483648\tfalse\tnil\tnil\tnil" }, replies);
        Assert.True(AppRun.AlertShows("服务连接超时"));
    }

    /// <summary>Reports the target found (or lost) and runs frames until Lua printed the count of lines; returns them.</summary>
    static List<string> Report(string target, TrackableBehaviour.Status status, int lines)
    {
        int mark = AppRun.Log.Count;
        // The status is sent as its enum name, such as "@target t_lua TRACKED".
        HostExample.Deliver("@target " + target + " " + status);
        // The wait's result is ignored. On timeout fewer lines come back, and the caller's
        // equality check fails.
        EngineLoop.RunUntil(() => Lua(mark).Count >= lines, 3000);
        // Three more frames let any extra prints arrive, so the caller's exact comparison also
        // catches lines beyond the expected count.
        EngineLoop.RunFrames(3);
        return Lua(mark);
    }

    /// <summary>The Lua prints expected: the target script's hooks, "recognize" with the target, and "-name" for a page-wide hook.</summary>
    static string[] Lines(string target, params string[] hooks)
    {
        // For t_lua: "-loadstart" becomes "loadstart", "recognize" becomes "recognize\tt_lua", and
        // "startload" becomes "t_lua\tstartload".
        return hooks.Select(h => h.StartsWith("-") ? h.Substring(1) : h == "recognize" ? "recognize\t" + target : target + "\t" + h).ToArray();
    }

    [Fact]
    public void ImageTargetsOfAPageLoadTheirContentWhenFoundAndHideItWhenLost()
    {
        // Marked before opening, so the awake prints from the page load are counted.
        int mark = AppRun.Log.Count;
        Assert.True(AppRun.Open(Base + "targets.json"));
        // Each target's script is downloaded and runs its awake; then the handlers register at Start.
        Assert.True(EngineLoop.RunUntil(() => Lua(mark).Count(l => l.EndsWith("\tawake")) == 6, 3000));
        // Two more frames let the handlers register at Start before the first report.
        EngineLoop.RunFrames(2);
        const TrackableBehaviour.Status Found = TrackableBehaviour.Status.TRACKED, Lost = TrackableBehaviour.Status.NOT_FOUND;
        string[] loaded = { "recognize", "startload", "-loadstart", "-loadend", "endload", "startscanning" };
        string[] lost = { "-unrecognize", "endscanning", "losescanning" };

        // The count passed to Report is the length of the expected list (six here), so the wait
        // ends just as the list is complete.
        Assert.Equal(Lines("t_lua", loaded), Report("t_lua", Found, 6));
        // The downloaded model is the target object's first child.
        Transform model = IDManager.GetObj("t_lua").transform.GetChild(0);
        Assert.True(model.gameObject.activeSelf);
        Assert.Equal(Lines("t_lua", lost), Report("t_lua", Lost, 3));
        Assert.False(model.gameObject.activeSelf);
        // Found again: the model is there already, so it only shows.
        Assert.Equal(Lines("t_lua", "recognize", "startscanning"), Report("t_lua", Found, 2));
        Assert.True(model.gameObject.activeSelf);

        // A bundle the server does not have leaves the target free to ask for it again on its next find.
        string bundle = Path.Combine(AppRun.Www, "cam", "m2.bundle");
        File.Move(bundle, bundle + ".away");
        // Only three lines come back, because with the bundle missing endload and the page-wide
        // loadend never run.
        Assert.Equal(Lines("t_local", "recognize", "startload", "-loadstart"), Report("t_local", Found, 3));
        // The condition is never true, so this only runs the loop for its full span.
        EngineLoop.RunUntil(() => false, 500); // half a second for the failed download to come back
        Report("t_local", Lost, 3);
        // The bundle is restored before the next find, which must run the whole load sequence from
        // the start.
        File.Move(bundle + ".away", bundle);
        Assert.Equal(Lines("t_local", loaded), Report("t_local", Found, 6));
        model = IDManager.GetObj("t_local").transform.GetChild(0);
        Assert.Equal(new Vector3(0, 1, 0), model.localPosition);
        Assert.Equal(new Vector3(2, 2, 2), model.localScale);
        Assert.Equal(Lines("t_local", lost), Report("t_local", Lost, 3));
        Assert.False(model.gameObject.activeSelf);

        // The node tree loads and shows on the first find; the next (Vuforia reports TRACKED, then EXTENDED_TRACKED) runs on_show.
        Assert.Equal(Lines("t_gen", "recognize", "load_start", "load_end"), Report("t_gen", Found, 3));
        Assert.True(IDManager.GetObj("g_model").activeInHierarchy && IDManager.GetObj("g_child").activeInHierarchy);
        // EXTENDED_TRACKED counts as a find again, but with the tree already loaded it runs
        // on_show instead of loading.
        Assert.Equal(Lines("t_gen", "recognize", "on_show"), Report("t_gen", TrackableBehaviour.Status.EXTENDED_TRACKED, 2));
        Assert.True(IDManager.GetObj("g_root").activeInHierarchy && IDManager.GetObj("g_child").activeSelf);
        Assert.Equal(Lines("t_gen", "-unrecognize", "target_lost", "on_hide"), Report("t_gen", Lost, 3));
        Assert.False(IDManager.GetObj("g_root").activeSelf);

        // A tree with a bundle and two video nodes: each video node plays its own video object.
        HostExample.Deliver("@target t_vids " + Found);
        Assert.True(EngineLoop.RunUntil(() => IDManager.GetObj("v_b_video") != null, 300));
        foreach (string node in new[] { "v_a", "v_b" })
            Assert.Same(IDManager.GetObj(node).transform, IDManager.GetObj(node + "_video").transform.parent);
        // Only the page-wide unrecognize prints, since this target has no script.
        Report("t_vids", Lost, 1);

        foreach (string video in new[] { "t_video", "t_vlocal" })
        {
            Assert.Equal(Lines(video, loaded), Report(video, Found, 6));
            // The true argument includes inactive children, so the player is still found after a
            // loss hides it.
            VideoPlayer player = IDManager.GetObj(video).GetComponentInChildren<VideoPlayer>(true);
            Assert.Equal(Base + "clip.mp4", player.url);
            Assert.True(player.gameObject.activeSelf);
            Assert.Equal(Lines(video, lost), Report(video, Lost, 3));
            Assert.False(player.gameObject.activeSelf);
        }
        VideoPlayer overlay = IDManager.GetObj("t_video").GetComponentInChildren<VideoPlayer>(true);
        Assert.Equal(new Vector3(0.5f, 0, 0), overlay.transform.localPosition);
        // size [2, 1] maps to the x and z scale, and pos [0.5, 0] maps to the x position.
        Assert.Equal(new Vector2(2, 1), new Vector2(overlay.transform.localScale.x, overlay.transform.localScale.z));

        // A target of a verify set shows nothing until Lua's recognize passes it.
        Assert.Equal(Lines("t_verify", "recognize"), Report("t_verify", Found, 1));
        Report("t_verify", Lost, 3);
        Run("verified = true");
        // After Lua sets verified, the same find passes and the target goes straight to
        // startscanning, since it has no res to load.
        Assert.Equal(Lines("t_verify", "recognize", "startscanning"), Report("t_verify", Found, 2));
    }

    [Fact]
    public void PhotographsAreTakenOfTheScreenAndTheirMessagesReachTheNativeApp()
    {
        Assert.True(AppRun.Open(Base + "qr.json"));
        // With the flash type OPEN the torch lights for the photograph and goes off after it.
        Texture2D photo = null;
        // The torch is turned off first so the test can see OPEN switch it on for the photograph.
        SCameraManager.GetCurrentSCamera().SetFlash(false);
        SCameraManager.GetCurrentSCamera().flashType = SCameraFlashType.OPEN;
        SCameraManager.GetCurrentSCamera().PhotographMemory((ok, tex) => photo = ok ? tex : null);
        // The torch is already on when PhotographMemory returns, before any frame runs.
        Assert.Equal(true, Device("m_Torch"));
        Assert.True(EngineLoop.RunUntil(() => photo != null, 100));
        Assert.Equal(new Vector2(Screen.width, Screen.height), new Vector2(photo.width, photo.height));
        Assert.True(EngineLoop.RunUntil(() => Equals(Device("m_Torch"), false), 100));
        // Set to CLOSE so the later photographs leave the torch alone.
        SCameraManager.GetCurrentSCamera().flashType = SCameraFlashType.CLOSE;

        int mark = AppRun.Log.Count;
        Run("GetCurrentSCamera():PhotographFile(function(ok, path) print('photo', ok, path) end)");
        Assert.True(EngineLoop.RunUntil(() => Lua(mark).Count == 1, 100));
        string file = Path.Combine(Application.persistentDataPath, "photo_97594875936.jpg");
        Assert.Equal("photo\ttrue\t" + file, Lua(mark)[0]);
        Assert.True(new FileInfo(file).Length > 0);

        // The share message photographs without the UI (put back after) and hands the file to the native app.
        File.Delete(file);
        Canvas canvas = Object.FindObjectOfType<Canvas>();
        Messenger.Broadcast("BASEEVENT_SCREENSHOTS_SHARE");
        // The canvas is hidden as soon as the broadcast returns, before any frame runs.
        Assert.False(canvas.gameObject.activeSelf);
        Assert.True(EngineLoop.RunUntil(() => AppRun.LogSince(mark).Any(l => l.StartsWith("U2N ") && l.Contains("U2N_U_Cheese")), 100));
        Assert.True(canvas.gameObject.activeSelf);
        // The path appears in the message with its backslashes doubled, as JSON escapes them.
        Assert.Contains(AppRun.LogSince(mark), l => l.StartsWith("U2N ") && l.Contains("U2N_U_Cheese") && l.Contains(file.Replace("\\", "\\\\")));
        Assert.True(File.Exists(file));

        // A photograph that cannot be written shows the failure alert.
        File.Delete(file);
        // A directory standing at the file's path makes the photograph's write fail.
        Directory.CreateDirectory(file);
        try
        {
            Messenger.Broadcast("BASEEVENT_SCREENSHOTS_SHARE_UI");
            Assert.True(AppRun.AlertShows("对不起，拍摄照片失败。"));
        }
        finally
        {
            // Removed even when the assertion fails, so the path is free again for the next run.
            Directory.Delete(file);
        }
    }

    [Fact]
    public void SmashEggRepliesParseForLuaAndABadReplyFails()
    {
        Assert.True(AppRun.Open(Base + "qr.json"));
        int mark = AppRun.Log.Count;
        Run(@"local function l(s) local r = ParseMessage_SmashEggLottery(s) print('lottery', r.m_bSucceed, r.m_strRedmeptionCode, r.m_iPrizeType) end
              local function q(s) local r = ParseMessage_SmashEggQuery(s) print('query', r.m_bSucceed, r.m_strRedmeptionCode, r.m_iPrizeType, r.m_bRecieve) end
              l('{""ret_code"":0,""node"":{""redemption_code"":""AB12"",""prize_tpye"":3}}')
              l('{""ret_code"":5,""err_msg"":""used""}')
              l('not json')
              q('{""ret_code"":0,""node"":{""redemption_code"":""CD34"",""prize_tpye"":2,""is_receive"":true}}')
              q('{""ret_code"":0}')
              q('{""node"":{""prize_tpye"":""many""}}')");
        // A failed parse, whether from a non-zero code, a non-JSON reply or a missing node or
        // ret_code, gives false, a nil code and prize type 0; the query's receive flag also comes
        // back false.
        Assert.Equal(new[] { "lottery\ttrue\tAB12\t3", "lottery\tfalse\tnil\t0", "lottery\tfalse\tnil\t0",
            "query\ttrue\tCD34\t2\ttrue", "query\tfalse\tnil\t0\tfalse", "query\tfalse\tnil\t0\tfalse" }, Lua(mark));
    }
}
