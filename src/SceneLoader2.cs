/*
 * Checks cached resources against a version sidecar file and queues downloads for missing or stale
 * ones, then runs them through one file loader manager behind the loading overlay. AddLoadItem
 * only queues; Start begins the downloads and broadcasts whether anything was queued, which
 * SceneResReader listens for. Loader errors pause the manager and show an alert offering a retry
 * or a return to the home page; completion hides the UI and calls the end callback.
 */
using System;
using Elvilor.Engine;
using LitJson;
using Elvilor.UI;
using UnityEngine;
using UnityEngine.Events;
using System.Text;

public class SceneLoader2 : AbstractSceneLoader
{
    private bool m_isrun = false;
    private ElvilorAbstractFileLoaderManager m_loaderManager;
    private ElvilorAbstractFileIOManager m_fileIOManager;
    private int m_count;
    private Action m_onEnd;
    
    public SceneLoader2() 
    {
        m_fileIOManager = new ElvilorFileIOManager();
        m_loaderManager = new ElvilorFileLoaderManager(null, null, null, null, 60, 1);
        m_loaderManager.SetOnEnd(OnEnd);
        m_loaderManager.SetOnErr(OnLM_Error);
        m_loaderManager.SetOnProgress(OnLM_Progress);
    }

    public void AddLoadItem(string url, int version) {
        // Counts every call, even when the cached copy turns out to be current and nothing is
        // downloaded.
        m_count++;
        string localURL = FileCacheManager.BASE_URL + ResLoader.UrltoFile(url);
        // A missing or unreadable .ver file counts as not cached and triggers a download from the
        // error callback.
        ElvilorFileReader verReader = new ElvilorFileReader(localURL + ".ver", null, null, null);
        verReader.SetOnError(
            delegate(ElvilorAbstractFileReader r, ElvilorFileReaderErrorTpye e) {
                DownloadRes(url, version);
            });
        verReader.Read();
        if (verReader.GetData() != null) {
            bool download = false;
            string str = Encoding.UTF8.GetString(verReader.GetData());
            JsonData data = JsonMapper.ToObject(str);
            if (data.Contains("version") && data["version"].IsInt) {
                int ver = (int) data["version"];
                // A requested version of -1 always downloads; otherwise only an older stored
                // version does, e.g. stored 3 against 5 downloads, stored 5 against 5 does not.
                download = version == -1 || ver < version;
            }
            if (download) {
                DownloadRes(url,version);
            }

        }

    }

    private void DownloadRes(string url, int version) {
        string localURL = FileCacheManager.BASE_URL + ResLoader.UrltoFile(url);
        // The old copy is deleted first, and the .ver sidecar is written only after the download
        // succeeds, so an interrupted download is fetched again next time.
        m_fileIOManager.Delete(localURL, null, null);
        m_loaderManager.AddLoad(url, localURL,
            delegate(ElvilorAbstractFileLoader loader) {
                string json = "{\"version\":" + version + "}";
                m_fileIOManager.Wait(localURL + ".ver", Encoding.UTF8.GetBytes(json), null, null);
            }, null, null);
    }

    public void Start() {
        m_isrun = true;
        UIManager.loading.Show();
        ElvilorDebug.Debug("打开 弹出下载页面 SceneLoader2 Start");
        m_loaderManager.Start();
        // Sends true when no item was added since the last Start, then resets the count for the
        // next batch.
        Messenger.Broadcast("SENDLOADER_IS_RUN", m_count == 0);
        m_count = 0;
    }

    private void OnEnd() {
        m_isrun = false;
        UIManager.loading.Hide();
        UIManager.alert.RemoveAll();
        ElvilorDebug.Debug("关闭 弹出下载页面 SceneLoader2 OnEnd");
        if (m_onEnd != null) {
            m_onEnd();
        }
    }

    private void OnLM_Error(ElvilorFileLoaderErrorTpye err) {
        m_loaderManager.Pause();
        // An unreachable network resumes the paused queue on retry, while timeouts and other
        // errors call Start again; every home choice clears the queue, runs OnEnd and loads the
        // home page.
        switch (err) {
            case ElvilorFileLoaderErrorTpye.ERROR_NETWORK_NOTREACHABLE:
                UIManager.alert.Show("您的手机没有联网无法下载", "重试", delegate {
                        m_loaderManager.Resume();
                    },
                    "回主页", delegate {
                        UIManager.loading.Hide();
                        m_loaderManager.ClearAll();
                        OnEnd();
                        ScenePageManager.RequestScenePage(ScenePageManager.HomePage);
                    });
                break;
            case ElvilorFileLoaderErrorTpye.ERROR_TIME_OUT:
                UIManager.alert.Show("您的资源长时间下载不成功，是否重试", "继续", delegate {
                        m_loaderManager.Start();
                    },
                    "回主页", delegate {
                        UIManager.loading.Hide();
                        m_loaderManager.ClearAll();
                        OnEnd();
                        ScenePageManager.RequestScenePage(ScenePageManager.HomePage);
                    });
                break;
            default:
                Debug.LogError("error:" + err);
                UIManager.alert.Show("您的资源下载失败是否重试", "重试", delegate {
                        m_loaderManager.Start();
                    },
                    "回主页", delegate {
                        UIManager.loading.Hide();
                        m_loaderManager.ClearAll();
                        OnEnd();
                        ScenePageManager.RequestScenePage(ScenePageManager.HomePage);
                    });
                break;
        }
        
    }

    private void OnLM_Progress(float progress) {
        UIManager.loading.SetProgress(progress, progress);
    }

    public void SetOnEnd(Action onEnd)
    {
        m_onEnd = onEnd;
    }

    public bool IsRun() {
        return m_isrun;
    }
}
