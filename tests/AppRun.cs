using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using StandIn;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public static class TestEngine
{
    /// <summary>
    /// What a fresh start of a program has: no objects, an empty message table (the listeners
    /// that earlier programs of this test run left behind are dropped with their objects), no
    /// debug commands (DebugConfig.start adds them once per process) and no server address from
    /// the native app.
    /// </summary>
    public static void FreshStart()
    {
        EngineLoop.Reset();
        ((System.Collections.IDictionary)typeof(Messenger).GetField("s_eventTable", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).GetValue(null)).Clear();
        DebugConfig.command.Clear();
        FileConfig.SERVER_URL = string.Empty;
    }
}

/// <summary>
/// The main program as the host example starts it: the test run's own data and persistent
/// folders, the stand-in server over a folder of pages the tests write, and AppMain with the
/// inspector values of a development run. Each test class that uses it starts it afresh.
/// </summary>
public class AppRun
{
    public static readonly string Root = Path.Combine(Path.GetTempPath(), "app-tests-" + Guid.NewGuid().ToString("N"));
    public static readonly string Www = Path.Combine(Root, "www");
    public static readonly string Persistent = Path.Combine(Root, "persistent");
    public static readonly StandInServer Server;
    public static readonly string HomeUrl;
    /// <summary>Everything the engine logged, in order.</summary>
    public static readonly List<string> Log = new List<string>();
    public static bool Started;
    public static string StartedName;

    static AppRun()
    {
        string data = Path.Combine(Root, "data");
        Directory.CreateDirectory(Path.Combine(data, "StreamingAssets"));
        Directory.CreateDirectory(Www);
        Application.logMessageReceived += (text, stack, type) => { lock (Log) Log.Add(text); };
        File.Copy(Path.Combine(RepoRoot(), "src/Assets/StreamingAssets/basedata.zip"), Path.Combine(data, "StreamingAssets/basedata.zip"));
        Environment.SetEnvironmentVariable("UNITY_DATA_PATH", data);
        Environment.SetEnvironmentVariable("UNITY_PERSISTENT_DATA_PATH", Persistent);
        Server = new StandInServer(Www);
        HomeUrl = Server.BaseUrl + "index.json";
        WritePage("index.json", "Home", "{}");
    }

    public AppRun()
    {
        TestEngine.FreshStart();
        StartApp();
        Started = EngineLoop.RunUntil(() => IsCurrent(HomeUrl));
        StartedName = Started ? ScenePageManager.GetCurrentScenePage().name : null;
    }

    public static void StartApp()
    {
        HostExample.CreateStartObject("AppMain", new Dictionary<string, string>
        {
            { "m_eMode", "DEV" },
            { "m_strDevBaseURL", HomeUrl },
        });
    }

    public static string RepoRoot()
    {
        string dir = AppContext.BaseDirectory;
        while (dir != null && !File.Exists(Path.Combine(dir, "src/App.csproj")))
            dir = Path.GetDirectoryName(dir);
        // Built elsewhere (--artifacts-path): the repository holding this source file.
        return dir ?? Path.GetDirectoryName(Path.GetDirectoryName(SourceFile()));
    }

    static string SourceFile([System.Runtime.CompilerServices.CallerFilePath] string path = null)
    {
        return path;
    }

    public static string Data
    {
        get { return Path.Combine(Root, "data"); }
    }

    /// <summary>The lines logged since the mark, in order.</summary>
    public static List<string> LogSince(int mark)
    {
        lock (Log) return Log.GetRange(mark, Log.Count - mark);
    }

    public static void WritePage(string file, string name, string sceneData)
    {
        string path = Path.Combine(Www, file);
        Directory.CreateDirectory(Path.GetDirectoryName(path));
        File.WriteAllText(path, "{\"template\":\"GeneralScene\",\"scene_name\":\"" + name + "\",\"scene_data\":" + sceneData + "}");
    }

    public static bool IsCurrent(string url)
    {
        ScenePage page = ScenePageManager.GetCurrentScenePage();
        // The page's own scene becomes the active one once its objects are built.
        return page is GeneralScene && page.url == url && GeneralScene.GeneralObj != null
            && UnityEngine.SceneManagement.SceneManager.GetActiveScene().name == page.name;
    }

    public static bool AlertShows(string text)
    {
        return EngineLoop.RunUntil(() => UIManager.alert.gameObject.activeSelf
            && UIManager.alert.GetComponentsInChildren<UnityEngine.UI.Text>(true).Any(t => t.text != null && t.text.Contains(text)), 3000);
    }

    /// <summary>Clicks one of the alert's buttons (enter, cancel, exit) as a person would.</summary>
    public static void ClickAlert(string button)
    {
        HostExample.Deliver("@tap ui_Alert(Clone)/background/" + button);
    }

    /// <summary>Requests a page as the app's "go home" and page-jump paths do, and runs frames until it starts.</summary>
    public static bool Open(string url)
    {
        ScenePage before = ScenePageManager.GetCurrentScenePage();
        ScenePageManager.RequestScenePage(url);
        return EngineLoop.RunUntil(() => ScenePageManager.GetCurrentScenePage() != before && IsCurrent(url));
    }
}
