using System.IO;
using System.Linq;
using StandIn;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class StartTests : IClassFixture<AppRun>
{
    [Fact]
    public void StartUnpacksBaseDataOnceThenFetchesCachesAndStartsTheHomePage()
    {
        Assert.True(AppRun.Started);
        Assert.Equal("Home", AppRun.StartedName);
        string canvas = Path.Combine(AppRun.Persistent, "Cache/http/assets.example/BaseRes/Android/resourcesbase/general/generalcanvas");
        Assert.True(File.Exists(canvas));
        // The default of -1 tells an unset key apart from a stored value.
        Assert.Equal(1, PlayerPrefs.GetInt("UnZipData_Loading", -1));
        string cached = Path.Combine(AppRun.Persistent, "Cache/http/127.0.0.1/" + AppRun.Server.Port + "/index.json");
        Assert.Contains("\"scene_name\":\"Home\"", File.ReadAllText(cached));

        // A second start finds the base data unpacked and does not unpack it again.
        string zip = Path.Combine(AppRun.Persistent, "basedata.zip");
        Assert.True(File.Exists(zip));
        // Deleting the zip and restarting shows whether a second start unpacks again: the file
        // must stay absent.
        File.Delete(zip);
        // Another page is opened first so the restart's return to Home is a visible change.
        AppRun.WritePage("other.json", "Other", "{}");
        Assert.True(AppRun.Open(AppRun.Server.BaseUrl + "other.json"));
        AppRun.StartApp();
        Assert.True(EngineLoop.RunUntil(() => AppRun.IsCurrent(AppRun.HomeUrl)));
        Assert.False(File.Exists(zip));
    }

    [Fact]
    public void APageThatIsNotJsonShowsTheAlertWhoseButtonBringsThePageBack()
    {
        File.WriteAllText(Path.Combine(AppRun.Www, "notjson.json"), "<html>not json</html>");
        Assert.True(AppRun.Open(AppRun.HomeUrl));
        ScenePage home = ScenePageManager.GetCurrentScenePage();
        ScenePageManager.RequestScenePage(AppRun.Server.BaseUrl + "notjson.json");
        Assert.True(AppRun.AlertShows("不是标准的json格式"));
        AppRun.ClickAlert("enter");
        Assert.True(EngineLoop.RunUntil(() => ScenePageManager.GetCurrentScenePage() != home && AppRun.IsCurrent(AppRun.HomeUrl)));
    }

    [Fact]
    public void APageWithoutTemplateShowsTheAlert()
    {
        File.WriteAllText(Path.Combine(AppRun.Www, "notemplate.json"), "{\"scene_name\":\"x\",\"scene_data\":{}}");
        ScenePageManager.RequestScenePage(AppRun.Server.BaseUrl + "notemplate.json");
        Assert.True(AppRun.AlertShows("需要scene_data scene_name template字段"));
    }

    [Fact]
    public void WhenTheServerIsDownTheCachedCopyIsUsed()
    {
        string url;
        // Disposing the server at the end of the using block leaves its URL unanswered; the first
        // Open stores the page in the cache.
        using (StandInServer other = new StandInServer(AppRun.Www))
        {
            url = other.BaseUrl + "index.json";
            Assert.True(AppRun.Open(url));
        }
        Assert.True(AppRun.Open(AppRun.HomeUrl));
        Assert.True(AppRun.Open(url));
    }

    [Fact]
    public void WhenTheServerIsDownWithoutACachedCopyTheErrorPageShows()
    {
        string url;
        // Started and closed at once, so this URL was never fetched or cached.
        using (StandInServer other = new StandInServer(AppRun.Www))
            url = other.BaseUrl + "index.json";
        ScenePageManager.RequestScenePage(url);
        Assert.True(EngineLoop.RunUntil(() => GameObject.Find("ErrorPage") != null, 3000));
        // Going back Home leaves the shared app on the page the other tests expect.
        Assert.True(AppRun.Open(AppRun.HomeUrl));
    }
}
