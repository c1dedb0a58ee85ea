/*
 * Checks that a page description becomes objects, and how pages are navigated and resources are
 * cached. The static constructor writes a small PNG and two pages that link to each other through
 * their rolling ads. Tests open pages through AppRun, find objects by their id through IDManager,
 * and inspect components, the current page URL and the files in the download cache.
 */
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class PagesTests : IClassFixture<AppRun>
{
    /// <summary>
    /// Page files and their "/..." resources resolve under the pages folder of the fixture server.
    /// </summary>
    static readonly string Base = AppRun.Server.BaseUrl + "pages/";

    static PagesTests()
    {
        Directory.CreateDirectory(Path.Combine(AppRun.Www, "pages"));
        // Images need a real picture file, so a blank 4 by 2 texture is encoded as PNG.
        File.WriteAllBytes(Path.Combine(AppRun.Www, "pages/img.png"), new Texture2D(4, 2).EncodeToPNG());
        // The number after "|" in a url is the resource's version, as the caching test shows with
        // versions 2 and 3.
        AppRun.WritePage("pages/page.json", "Page", @"{
            ""canvas_main"": { ""id"": ""main"", ""mode"": ""overlay"",
                ""uitext_title"": { ""id"": ""title"", ""text"": ""Hello"", ""fnt_style"": ""bold"", ""fnt_size"": ""40"",
                    ""color"": ""#FF8000"", ""align"": ""MC"", ""transform"": ""ap:0,-100;size:600,80"" },
                ""uiimg_logo"": { ""id"": ""logo"", ""url"": ""/img.png|1"", ""transform"": ""ap:10,20;size:200,100"" },
                ""uibutton_go"": { ""id"": ""go"", ""url"": ""/img.png|1"", ""onclick"": ""print('go clicked')"",
                    ""uitext_label"": { ""id"": ""label"", ""text"": ""Go"" } },
                ""uirollingads_ads"": { ""transform"": ""size:600,300"", ""show_num"": ""1"",
                    ""item"": [ { ""img"": ""/img.png|1"", ""message"": ""Next"", ""type"": ""url"", ""url"": ""./second.json"" } ] } },
            ""node_world"": { ""id"": ""world"", ""transform"": ""lp:1,2,3;ls:2,2,2"",
                ""trigger"": { ""shape"": ""box"", ""center"": [0, 0, 0], ""size"": [1, 1, 1] } } }");
        // This page links back with an absolute URL, whereas page.json reaches it with a "./"
        // relative one.
        AppRun.WritePage("pages/second.json", "Second", @"{
            ""canvas_b"": { ""uirollingads_ads"": { ""item"": [ { ""img"": ""/img.png|1"", ""type"": ""url"", ""url"": """ + Base + @"page.json"" } ] },
                ""uitext_t"": { ""id"": ""second"", ""text"": ""Second page"" } } }");
    }

    static T Component<T>(string id) where T : Component
    {
        return IDManager.GetObj(id).GetComponent<T>();
    }

    [Fact]
    public void APageIsBuiltIntoObjectsWithTheirComponentsAndValues()
    {
        List<string> log = new List<string>();
        // The callback is built here but attached only around the broadcast below, so it records
        // only what the broadcast logs.
        Application.LogCallback listen = (text, stack, type) => log.Add(text);
        Assert.True(AppRun.Open(Base + "page.json"));

        Text title = Component<Text>("title");
        Assert.Equal("Hello", title.text);
        Assert.Equal(FontStyle.Bold, title.fontStyle);
        Assert.Equal(40, title.fontSize);
        // "#FF8000" gives red 1, green 128/255 and blue 0.
        Assert.Equal(new Color(1f, 128f / 255f, 0f, 1f), title.color);
        // "MC" gives TextAnchor.MiddleCenter.
        Assert.Equal(TextAnchor.MiddleCenter, title.alignment);
        // The "size" part of the transform sets the RectTransform's sizeDelta.
        Assert.Equal(new Vector2(600, 80), ((RectTransform)title.transform).sizeDelta);
        Assert.NotNull(Component<Image>("logo").sprite);
        Assert.NotNull(Component<LUA_Button>("go"));
        Assert.Equal("Go", Component<Text>("label").text);
        // "lp" sets the local position and "ls" sets the local scale.
        Assert.Equal(new Vector3(1, 2, 3), IDManager.GetObj("world").transform.localPosition);
        Assert.Equal(new Vector3(2, 2, 2), IDManager.GetObj("world").transform.localScale);
        Assert.NotNull(Component<BoxCollider>("world"));
        Assert.NotNull(Object.FindObjectOfType<IndexSRollingAds>());

        // The index menu messages are heard once the page is built.
        Application.logMessageReceived += listen;
        Messenger.Broadcast("INDEX_GET_MAP");
        Application.logMessageReceived -= listen;
        // A log line containing U2N_U_OpenMap shows that a handler for INDEX_GET_MAP was
        // registered when the page was built.
        Assert.Contains(log, l => l.Contains("U2N_U_OpenMap"));
    }

    [Fact]
    public void JumpButtonsLoadTheirPagesAndTheOldPageIsReleasedFirst()
    {
        Assert.True(AppRun.Open(Base + "page.json"));
        GameObject oldTitle = IDManager.GetObj("title");
        // Taps the single item of the rolling ads by its path under the ScrollRect's Viewport and
        // Content.
        HostExample.Deliver("@tap uirollingads_ads/Viewport/Content/New Game Object");
        Assert.True(EngineLoop.RunUntil(() => AppRun.IsCurrent(Base + "second.json")));
        // Unity's overloaded == reports a destroyed object as null, so this proves the old page's
        // title was destroyed.
        Assert.True(oldTitle == null);
        Assert.Equal("Second page", Component<Text>("second").text);

        HostExample.Deliver("@tap uirollingads_ads/Viewport/Content/New Game Object");
        Assert.True(EngineLoop.RunUntil(() => AppRun.IsCurrent(Base + "page.json")));

        // "./" and ".." are resolved against the current page.
        ScenePageManager.RequestScenePage("./sub/../second.json");
        Assert.True(EngineLoop.RunUntil(() => AppRun.IsCurrent(Base + "second.json")));
    }

    [Fact]
    public void AResourceIsDownloadedAgainOnlyForANewerVersion()
    {
        string res = Path.Combine(AppRun.Www, "pages/res.txt");
        // Downloads are cached under Cache/http followed by the host, the port and the path.
        string cached = Path.Combine(AppRun.Persistent, "Cache/http/127.0.0.1/" + AppRun.Server.Port + "/pages/res.txt");
        File.WriteAllText(res, "one");
        AppRun.WritePage("pages/res2.json", "Res", @"{ ""loading_res"": [ ""/res.txt|2"" ] }");
        AppRun.WritePage("pages/res3.json", "Res", @"{ ""loading_res"": [ ""/res.txt|3"" ] }");

        // Version 2 is fetched and "one" is cached. The server file then becomes "two", but
        // reopening version 2 keeps the cached "one", and only version 3 fetches "two". Opening
        // page.json in between leaves res2.json, so it is opened afresh.
        Assert.True(AppRun.Open(Base + "res2.json"));
        Assert.Equal("one", File.ReadAllText(cached));
        File.WriteAllText(res, "two");
        Assert.True(AppRun.Open(Base + "page.json"));
        Assert.True(AppRun.Open(Base + "res2.json"));
        Assert.Equal("one", File.ReadAllText(cached));
        Assert.True(AppRun.Open(Base + "res3.json"));
        Assert.Equal("two", File.ReadAllText(cached));
        // The stamp is written by the file writer's worker once the download is saved.
        Assert.True(EngineLoop.RunUntil(() => File.ReadAllText(cached + ".ver") == "{\"version\":3}", 300));
    }

    [Fact]
    public void AResourceThatCannotBeDownloadedShowsTheRetryAlertAndRetryLoadsThePage()
    {
        // late.png does not exist yet, so the first load of late.json must fail.
        string missing = Path.Combine(AppRun.Www, "pages/late.png");
        AppRun.WritePage("pages/late.json", "Late", @"{ ""canvas_c"": { ""uiimg_late"": { ""id"": ""late"", ""url"": ""/late.png|1"" } } }");
        ScenePageManager.RequestScenePage(Base + "late.json");
        // A failed resource download raises an alert with this text.
        Assert.True(AppRun.AlertShows("您的资源下载失败是否重试"));

        // The picture is created before "enter" is clicked, so the retry finds it and the page
        // loads.
        File.Copy(Path.Combine(AppRun.Www, "pages/img.png"), missing);
        AppRun.ClickAlert("enter");
        Assert.True(EngineLoop.RunUntil(() => AppRun.IsCurrent(Base + "late.json") && IDManager.GetObj("late") != null));
        Assert.NotNull(Component<Image>("late").sprite);
    }
}
