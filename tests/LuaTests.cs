/*
 * Checks the Lua scripting of pages. The static constructor writes scripts, a library and two
 * pages into the folders the shared AppRun fixture serves. Each test opens a page, notes the log
 * length as a mark, drives frames, taps or pointer lines, and then reads back only the lines after
 * the mark that carry the "LUA: " prefix. Run executes chunks in the same Lua environment the
 * pages use, so globals one chunk sets are seen by later chunks.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class LuaTests : IClassFixture<AppRun>
{
    /// <summary>
    /// Pages and files of these tests live under the lua folder of the fixture server, so p1.json
    /// resolves to that folder and its "/..." script paths resolve there too.
    /// </summary>
    static readonly string Base = AppRun.Server.BaseUrl + "lua/";

    /// <summary>
    /// Runs once before the first test of this class, so every script exists before any page is
    /// opened.
    /// </summary>
    static LuaTests()
    {
        Directory.CreateDirectory(Path.Combine(AppRun.Www, "lua"));
        Directory.CreateDirectory(Path.Combine(AppRun.Data, "StreamingAssets/lua"));
        // The only mylib.lua is written under StreamingAssets/lua, so the require in init.lua can
        // only resolve it there; it returns a table whose v is 42.
        File.WriteAllText(Path.Combine(AppRun.Data, "StreamingAssets/lua/mylib.lua"), "print('mylib loaded') return { v = 42 }");
        // The page script prints lib.v and defines scriptloaded, which the first test expects only
        // after the object scripts' awake and start.
        File.WriteAllText(Path.Combine(AppRun.Www, "lua/init.lua"),
            "local lib = require('mylib')\nprint('init', lib.v)\nfunction scriptloaded() print('scriptloaded', GetObj('a').name) end\n");
        // One handler for each engine time and input event; update counts its calls in the
        // chunk-local c and prints only when c reaches 3, so five frames give exactly one
        // "update3".
        File.WriteAllText(Path.Combine(AppRun.Www, "lua/obj.lua"),
            "function awake() print('awake', self.name) end\nfunction start() print('start') end\n" +
            "local c = 0\nfunction update() c = c + 1 if c == 3 then print('update3') end end\n" +
            "function onclick() print('onclick') end\nfunction longclick() print('longclick') end\n" +
            "function drag(s) print('drag', s) end\nfunction ondestroy() print('ondestroy') end\n");
        // Raises an error on every update; the first test checks that "boom" is logged while the
        // other behaviours keep printing.
        File.WriteAllText(Path.Combine(AppRun.Www, "lua/bad.lua"), "function update() error('boom') end");
        File.WriteAllText(Path.Combine(AppRun.Www, "lua/reply.txt"), "HELLO-REPLY");
        // Node a runs obj.lua, and its child carries a box trigger at local z 10, in front of the
        // camera, for the input test. The button's onclick is an inline chunk that keeps a global
        // n.
        AppRun.WritePage("lua/p1.json", "P1", @"{ ""lua_init"": ""/init.lua"",
            ""node_a"": { ""id"": ""a"", ""lua"": ""/obj.lua"", ""node_t"": { ""transform"": ""lp:0,0,10"", ""trigger"": { ""shape"": ""box"", ""size"": [2, 2, 2] } } }, ""node_bad"": { ""lua"": ""/bad.lua"" },
            ""canvas_c"": { ""uibutton_b"": { ""id"": ""b"", ""onclick"": ""n = (n or 0) + 1 print('button', n)"" } } }");
        // Here lua_init is a chunk of Lua itself rather than a path to a script.
        AppRun.WritePage("lua/p2.json", "P2", @"{ ""lua_init"": ""print('p2 inline') function scriptloaded() print('p2 loaded') end"" }");
    }

    /// <summary>
    /// Print arguments arrive tab-separated after the five-character prefix, so print('init', 42)
    /// yields "init\t42".
    /// </summary>
    static List<string> Lua(int mark)
    {
        return AppRun.LogSince(mark).Where(l => l.StartsWith("LUA: ")).Select(l => l.Substring(5)).ToList();
    }

    /// <summary>
    /// Chunks run straight in LUAManager.luaenv, where the page's helpers such as GetObj are
    /// defined.
    /// </summary>
    static void Run(string chunk)
    {
        LUAManager.luaenv.DoString(chunk);
    }

    [Fact]
    public void PageAndObjectLuaRunAtTheEngineTimesAndAnErrorInOneBehaviourStopsNoOther()
    {
        Assert.True(AppRun.Open(AppRun.HomeUrl));
        // The mark is taken after the home page opens, so only output from p1 and p2 is compared.
        int mark = AppRun.Log.Count;
        Assert.True(AppRun.Open(Base + "p1.json"));
        EngineLoop.RunFrames(5);
        // Leaving p1 destroys its objects, which is why "ondestroy" comes before p2's own lines.
        Assert.True(AppRun.Open(Base + "p2.json"));
        // The error from bad.lua is not print output, so it is absent here and checked in the full
        // log below.
        Assert.Equal(new[] { "mylib loaded", "init\t42", "awake\tnode_a", "start", "scriptloaded\tnode_a", "update3", "ondestroy", "p2 inline", "p2 loaded" }, Lua(mark));
        Assert.Contains(AppRun.LogSince(mark), l => l.Contains("boom"));
    }

    [Fact]
    public void ALuaButtonRunsItsChunkOnEachClickWithItsTableKept()
    {
        Assert.True(AppRun.Open(Base + "p1.json"));
        int mark = AppRun.Log.Count;
        // Two taps run the same chunk twice; n survives between runs, giving 1 and then 2.
        HostExample.Deliver("@tap uibutton_b");
        HostExample.Deliver("@tap uibutton_b");
        Assert.Equal(new[] { "button\t1", "button\t2" }, Lua(mark));
    }

    [Fact]
    public void InputEventsReachTheNearestLuaBehaviour()
    {
        Assert.True(AppRun.Open(Base + "p1.json"));
        EngineLoop.RunFrames(5);
        int mark = AppRun.Log.Count;
        // A press, a long press and a drag of the finger on the trigger of node_a's child, in
        // front of the camera.
        Mouse("540 960 down", 40);
        Mouse("540 960 up", 1);
        Mouse("540 960 down", 1);
        Mouse("600 960 move", 1);
        Assert.Equal(new[] { "onclick", "longclick", "onclick", "drag\tstart" }, Lua(mark));
        // Lifts the finger after the assertion so no press stays held.
        Mouse("600 960 up", 1);
    }

    /// <summary>
    /// Delivers one pointer line and then runs enough frames for the input to act on it.
    /// </summary>
    static void Mouse(string line, int frames)
    {
        HostExample.Deliver("@mouse " + line);
        EngineLoop.RunFrames(frames);
    }

    [Fact]
    public void LuaCallsBackIntoTheProgram()
    {
        Assert.True(AppRun.Open(Base + "p1.json"));
        int mark = AppRun.Log.Count;
        Run("SendHttpRequestMsg('" + Base + "reply.txt', function(t) print('http', t) end)");
        // Port 1 on loopback is expected to refuse, so both this call and the next report nil to
        // their callbacks.
        Run("SendHttpRequestMsgTimeout('http://127.0.0.1:1/none', function(t) print('timeout', t) end, 1)");
        Run("SendHttpRequestMsg('http://127.0.0.1:1/none', function(t) print('failed', t) end)");
        Run("SetPlayerPref_String('k', 'v') print('pref', GetPlayerPref_String('k', ''), PlayerPrefHasKey('k'))");
        Run("local j = ParseJson('{\"a\":1}') print('json', j:ToJson())");
        Run("print('obj', GetObj('a').name)");
        // HTTP callbacks arrive over later frames and in no fixed order, so the test waits for all
        // six lines and checks each with Contains.
        Assert.True(EngineLoop.RunUntil(() => Lua(mark).Count == 6, 300));
        List<string> lua = Lua(mark);
        Assert.Contains("http\tHELLO-REPLY", lua);
        Assert.Contains("timeout\tnil", lua);
        Assert.Contains("failed\tnil", lua);
        Assert.Contains("pref\tv\ttrue", lua);
        Assert.Contains("json\t{\"a\":1}", lua);
        Assert.Contains("obj\tnode_a", lua);
        // The failed requests also raise an alert with this text.
        Assert.True(AppRun.AlertShows("服务连接超时"));

        bool heard = false;
        // The listener is removed straight after the broadcast so it does not outlive this test.
        Callback hear = () => heard = true;
        Messenger.AddListener("FROM_LUA", hear);
        Run("BroadcastMsg('FROM_LUA')");
        Messenger.RemoveListener("FROM_LUA", hear);
        Assert.True(heard);

        // Loading a page from Lua is asynchronous; the test waits until p2 is current.
        Run("JupScene('" + Base + "p2.json')");
        Assert.True(EngineLoop.RunUntil(() => AppRun.IsCurrent(Base + "p2.json")));
    }
}
