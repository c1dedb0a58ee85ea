/*
 * Groups several MFileLoader downloads, keyed by server URL, into one batch with shared start,
 * end, error and overall-progress callbacks. AddLoad wraps each caller's callbacks so every
 * completion or error re-runs TestEnd and every progress tick recomputes the batch average. Start
 * arms a timeout coroutine (Delay), starts a recurring reachability check and starts each loader.
 * TestEnd tears these down and clears the batch once the summed loader progress equals the loader
 * count. Pause and Resume stop and restart the loaders and the timeout while keeping the batch.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;


namespace Elvilor.Engine
{
    public class ElvilorFileLoaderManager : ElvilorAbstractFileLoaderManager
    {
        /// <summary>
        /// Current batch, keyed by server URL, so AddLoad ignores a URL that is already queued.
        /// </summary>
        private Dictionary<string, ElvilorAbstractFileLoader> m_loaders;
        private float m_timeout;
        private float m_progress;
        private OnFileLoaderManagerProgress m_OnProgress;
        private System.Action m_OnStart;
        private System.Action m_OnEnd;
        private System.Action<ElvilorFileLoaderErrorTpye> m_OnErr;
        /// <summary>
        /// True from AddLoad or Start until TestEnd finishes the batch. Delay reports a timeout
        /// only while it is still true.
        /// </summary>
        private bool m_isStartLoading;
        /// <summary>
        /// Handle of the running timeout coroutine, kept so it can be stopped before another one is
        /// started.
        /// </summary>
        private IEnumerator m_dealy;
        private bool m_isPause;
        /// <summary>
        /// Created once in the constructor. The same enumerator is passed to ElviLorThread by every
        /// Start and stopped by TestEnd.
        /// </summary>
        private IEnumerator m_TestNetWork;
        private const float NETWORK_TEST_TIME = 5.0f;
        private int m_testartTimes = 1;

        /// <summary>
        /// timeout is in seconds because Delay passes it to WaitForSeconds.
        /// </summary>
        public ElvilorFileLoaderManager(OnFileLoaderManagerProgress OnProgress = null, System.Action onStart = null, System.Action onEnd = null, System.Action<ElvilorFileLoaderErrorTpye> onErr = null, float timeout = 60, int times = 1)
        {
            m_loaders = new Dictionary<string, ElvilorAbstractFileLoader>();
            m_isStartLoading = false;
            m_timeout = timeout;
            m_OnProgress = OnProgress;
            m_OnStart = onStart;
            m_OnEnd = onEnd;
            m_OnErr = onErr;
            m_testartTimes = times;
            m_TestNetWork = TestNetWork();
        }

        public void SetTimeOut(float time)
        {
            m_timeout = time;
        }

        public void RestartTimes(int time)
        {
            m_testartTimes = time;
        }

        public float GetProgress()
        {
            return m_progress;
        }
        /// <summary>
        /// 设置总下载进度回调接口
        /// </summary>
        /// <param name="OnProgress">总下载进度回调接口</param>
        public void SetOnProgress(OnFileLoaderManagerProgress OnProgress)
        {
            m_OnProgress = OnProgress;
        }
        /// <summary>
        /// 设置开始访问服务器回调接口
        /// </summary>
        /// <param name="onStart">开始访问服务器回调接口</param>
        public void SetOnStart(System.Action onStart)
        {
            m_OnStart = onStart;
        }
        /// <summary>
        /// 设置访问服务器完毕回调接口
        /// </summary>
        /// <param name="onEnd">访问服务器完毕回调接口</param>
        public void SetOnEnd(System.Action onEnd)
        {
            m_OnEnd = onEnd;
        }
        /// <summary>
        /// 设置错误回调接口
        /// </summary>
        /// <param name="onErr">错误回调接口</param>
        public void SetOnErr(System.Action<ElvilorFileLoaderErrorTpye> onErr)
        {
            m_OnErr = onErr;
        }
        /// <summary>
        /// 添加到加载队列并启动
        /// </summary>
        /// <param name="serverUrl">请求地址</param>
        /// <param name="localUrl">本地存储地址</param>
        /// <param name="success">加载完成回调接口</param>
        /// <param name="progress">加载进度回调接口</param>
        /// <param name="error">错误回调接口</param>
        public void StartAndRun(string serverUrl, string localUrl, OnFileLoaderSuccess success = null, OnFileLoaderProgress progress = null, OnFileLoaderError error = null)
        {
            // Start runs over the whole batch, so this also calls Start again on every loader
            // added earlier.
            AddLoad(serverUrl, localUrl, success, progress, error);
            Start();
        }
        /// <summary>
        /// 添加到加载队列
        /// </summary>
        /// <param name="serverUrl">请求地址</param>
        /// <param name="localUrl">本地存储地址</param>
        /// <param name="success">加载完成回调接口</param>
        /// <param name="progress">加载进度回调接口</param>
        /// <param name="error">错误回调接口</param>
        public void AddLoad(string serverUrl, string localUrl, OnFileLoaderSuccess success = null, OnFileLoaderProgress progress = null, OnFileLoaderError error = null)
        {
            // For a duplicate server URL, the method returns without replacing the existing loader
            // or registering the new callbacks.
            if (m_loaders.ContainsKey(serverUrl))
            {
                return;
            }
            m_isStartLoading = true;
            ElvilorAbstractFileLoader loader = new MFileLoader(serverUrl, localUrl, (ElvilorAbstractFileLoader _loader) =>
            {
                // MFileLoader sets its own progress to 1 before this callback runs. The sum in
                // TestEnd therefore already counts this loader, and the batch can end before the
                // caller's success runs.
                TestEnd();
                if (success != null)
                {
                    success(_loader);
                }
            }, (ElvilorAbstractFileLoader _loader, float _progress) =>
            {
                if (m_OnProgress != null)
                {
                    // Averages over all loaders, leaving out any that report -1 but still dividing
                    // by the full count. For example, three loaders at 1, 0.5 and 0 give 1.5 / 3 =
                    // 0.5.
                    float nowprogress = 0;
                    foreach (var item in m_loaders)
                    {
                        if (item.Value.GetProgress() != -1)
                        {
                            nowprogress += item.Value.GetProgress();
                        }
                    }
                    float sum = nowprogress / m_loaders.Count;
                    ElvilorDebug.Debug("load progress Count:"+m_loaders.Count+" | sum:"+ nowprogress+" | Progress:"+sum);
                    m_OnProgress(sum);
                }
                if (progress != null)
                {
                    progress(_loader, _progress);
                }
            }, (ElvilorAbstractFileLoader _loader, ElvilorFileLoaderErrorTpye err) =>
            {
                // The batch-level m_OnErr runs before the caller's own error callback.
                TestEnd();
                if (m_OnErr != null)
                {
                    m_OnErr(err);
                }
                if (error != null)
                {
                    error(_loader, err);
                }
            });
            m_loaders.Add(serverUrl, loader);
        }
        /// <summary>
        /// 开始执行加载器
        /// </summary>
        public void Start()
        {
            // Set before TestEnd so that an empty or already-finished batch still fires m_OnEnd
            // once. With no loaders, the count 0 equals the sum 0.
            m_isStartLoading = true;
            if (TestEnd())
            {
                return;
            }
            // Cancels any earlier timeout so only one Delay runs, and the timeout window restarts
            // from this call.
            if (m_dealy != null)
            {
                ElviLorThread.Stop(m_dealy);
            }
            m_dealy = Delay();
            ElviLorThread.Start(m_dealy);
            if (m_OnStart != null)
            {
                m_OnStart();
            }
            ElviLorThread.Start(m_TestNetWork);
            foreach (var item in m_loaders)
            {
                item.Value.Start();
            }
        }

        /// <summary>
        /// Fires once after m_timeout seconds. If the batch has not ended by then, it pauses every
        /// loader and reports ERROR_TIME_OUT. The loaders stay in the batch, so Resume can continue
        /// it.
        /// </summary>
        private IEnumerator Delay()
        {
            yield return new WaitForSeconds(m_timeout);
            if (m_isStartLoading)
            {
                Pause();
                if (m_OnErr != null)
                {
                    m_OnErr(ElvilorFileLoaderErrorTpye.ERROR_TIME_OUT);
                }
            }
        }
        /// <summary>
        /// 清除所有还未开始的或正在加载的下载器
        /// </summary>
        public void ClearAll()
        {
            // After the loaders are stopped and dropped, TestEnd sees 0 loaders with sum 0. If a
            // batch was still in progress, m_OnEnd fires.
            foreach (var item in m_loaders)
            {
                item.Value.Stop();
            }
            m_loaders.Clear();
            TestEnd();
        }

        /// <summary>
        /// The batch counts as complete when the loader progress values add up to the loader count;
        /// for example, 3 loaders each at 1 sum to 3.
        /// </summary>
        private bool TestEnd()
        {
            float sum = 0;
            foreach (var item in m_loaders)
            {
                sum += item.Value.GetProgress();
            }

            // m_isStartLoading keeps m_OnEnd from firing a second time for the same batch.
            if (m_loaders.Count == sum && m_isStartLoading)
            {
                m_isStartLoading = false;
                ElviLorThread.Stop(m_TestNetWork);
                if (m_dealy != null)
                {
                    ElviLorThread.Stop(m_dealy);
                }
                m_dealy = null;
                if (m_OnEnd != null)
                {
                    m_OnEnd();
                }
                // Clearing the batch here lets the same URLs be added again later.
                m_loaders.Clear();
                return true;
            }
            return false;
        }
        /// <summary>
        /// 暂停下载管理器
        /// </summary>
        public void Pause()
        {
            // Also stops the timeout, so a paused batch never reports ERROR_TIME_OUT. The loaders
            // stay in m_loaders for Resume.
            if (m_dealy != null)
            {
                ElviLorThread.Stop(m_dealy);
            }
            m_dealy = null;
            m_isPause = true;
            foreach (var item in m_loaders)
            {
                item.Value.Stop();
            }
        }
        /// <summary>
        /// 恢复下载
        /// </summary>
        public void Resume()
        {
            // Acts only after a Pause and only with loaders left. AddLoad creates loaders with
            // cover on, so MFileLoader.Start deletes any partial local file and the download
            // begins again from the start.
            if (m_isPause && m_loaders.Count >= 1)
            {
                m_dealy = Delay();
                ElviLorThread.Start(m_dealy);
                foreach (var item in m_loaders)
                {
                    item.Value.Start();
                }
            }
            m_isPause = false;
        }

        /// <summary>
        /// Checks reachability every NETWORK_TEST_TIME seconds. It reports
        /// ERROR_NETWORK_NOTREACHABLE on each check that finds no connection, until TestEnd stops
        /// it.
        /// </summary>
        private IEnumerator TestNetWork()
        {
            while (true)
            {
                yield return new WaitForSeconds(NETWORK_TEST_TIME);
                if (Application.internetReachability == NetworkReachability.NotReachable)
                {
                    if (m_OnErr != null)
                    {
                        m_OnErr(ElvilorFileLoaderErrorTpye.ERROR_NETWORK_NOTREACHABLE);
                    }
                }
            }
        }
    }
}
