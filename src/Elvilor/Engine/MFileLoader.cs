/*
 * Downloads one URL straight to a local file using UnityWebRequest with DownloadHandlerFile,
 * driven by coroutines run through ElviLorThread. Start clears an existing local file, or refuses
 * when cover is off, then launches StartLoad. StartLoad builds the request, optionally launches
 * DownloadProgress to forward progress, waits for the request and maps the result to success or an
 * error type. m_progress is the value a batch manager sums: it follows downloadProgress while
 * running and is forced to 1 on success.
 */
using System.Collections;
using System.IO;
using UnityEngine;
using UnityEngine.Networking;

namespace Elvilor.Engine
{
    public class MFileLoader : ElvilorAbstractFileLoader
    {
        private string m_serverUrl;
        private string m_localUrl;
        private string m_err;
        /// <summary>
        /// Defaults to true, which replaces an existing file at the local path.
        /// </summary>
        private bool m_cover = true;

        /// <summary>
        /// m_oldtime is the Time.time of the last Start. m_time holds the elapsed download time
        /// once StartLoad ends, and is 0 before that.
        /// </summary>
        private float m_time, m_oldtime;

        private OnFileLoaderSuccess on_success;
        private OnFileLoaderProgress on_progress;

        private float m_progress;
        private OnFileLoaderError on_error;

        private IEnumerator m_run_load;
        private IEnumerator m_run_progress;

        public MFileLoader(string serverUrl, string localUrl, OnFileLoaderSuccess success = null, OnFileLoaderProgress progress = null, OnFileLoaderError error = null, bool cover = true)
        {
            m_serverUrl = serverUrl;
            m_localUrl = localUrl;
            this.on_error = error;
            this.on_progress = progress;
            this.on_success = success;
            this.m_cover = cover;
            m_progress = 0;
        }

        public string err
        {
            get { return m_err; }
        }

        public float GetProgress()
        {
            return m_progress;
        }

        void OnSuccess(ElvilorAbstractFileLoader loader)
        {
            // Set before the callback so that a listener summing progress already counts this
            // loader as finished.
            m_progress = 1;
            if (on_success != null)
            {
                on_success(loader);
            }
        }

        void OnProgress(ElvilorAbstractFileLoader loader, float progress)
        {
            if (on_progress != null)
            {
                on_progress(loader, progress);
            }
        }

        void OnError(ElvilorAbstractFileLoader loader, ElvilorFileLoaderErrorTpye err)
        {
            if (on_error != null)
            {
                on_error(loader, err);
            }
        }

        public void Start()
        {
            try
            {
                // With cover off and the file already present, ERROR_FAIL_EXISTS is raised and the
                // download does not start.
                if (File.Exists(m_localUrl))
                {
                    if (m_cover)
                    {
                        File.Delete(m_localUrl);
                    }
                    else
                    {
                        OnError(this, ElvilorFileLoaderErrorTpye.ERROR_FAIL_EXISTS);
                        return;
                    }
                }
            }
            catch (System.Exception e)
            {
                // Failures while checking or deleting the old file are logged and rethrown to the
                // caller of Start, so no download begins.
                Debug.LogError("url:" + m_localUrl);
                Debug.LogError(e);
                throw;
            }

            // Progress and timing are reset on every Start, including a restart after Stop.
            m_progress = 0;
            m_time = 0;
            m_oldtime = Time.time;
            m_run_load = StartLoad();
            ElviLorThread.Start(m_run_load);
        }

        private IEnumerator StartLoad()
        {
            var request = new UnityWebRequest(m_serverUrl, "GET");
            try
            {
                DirectoryInfo directoryInfo = new DirectoryInfo(m_localUrl);
                if (!Directory.Exists(directoryInfo.Parent.FullName))
                {
                    Directory.CreateDirectory(directoryInfo.Parent.FullName);
                }
                request.downloadHandler = new DownloadHandlerFile(m_localUrl);
            }
            catch (System.ArgumentException e)
            {
                Debug.LogError(e);
                Debug.LogError("m_serverUrl:" + m_serverUrl + "   m_localUrl:" + m_localUrl);
                OnError(this, ElvilorFileLoaderErrorTpye.ERROR_FAIL_EXISTS);
            }
            catch (System.Exception e)
            {
                Debug.LogError(e);
                OnError(this, ElvilorFileLoaderErrorTpye.ERROR);
            }
            // After either failure the handler was never assigned, so the coroutine ends without
            // sending the request.
            if (request.downloadHandler == null) yield break;

            // The progress coroutine runs only when a progress callback was given. Without one,
            // m_progress stays 0 until success sets it to 1.
            if (on_progress != null)
            {
                m_run_progress = DownloadProgress(request);
                ElviLorThread.Start(m_run_progress);
            }

            yield return request.SendWebRequest();


            // HTTP and network failures are checked first. Any other outcome is sorted by status
            // code, and codes other than 200, 404 and 500 call no callback.
            if (request.isHttpError || request.isNetworkError)
            {
                m_err = request.error;
                Debug.LogError(m_serverUrl + " request.isHttpError:" + request.isHttpError);
                Debug.LogError(m_serverUrl + " request.isNetworkError:" + request.isNetworkError);
                OnError(this, ElvilorFileLoaderErrorTpye.ERROR);
            }
            else
            {
                switch (request.responseCode)
                {
                    case 200:
                        OnSuccess(this);
                        break;
                    case 404:
                        OnError(this, ElvilorFileLoaderErrorTpye.ERROR_404);
                        m_err = @"ERROR 404";
                        break;
                    case 500:
                        OnError(this, ElvilorFileLoaderErrorTpye.ERROR_500);
                        m_err = @"ERROR 500";
                        break;
                }
            }
            // Recorded after the callbacks, so GetTime called inside a callback still computes the
            // live elapsed time.
            m_time = Time.time - m_oldtime;
        }

        private IEnumerator DownloadProgress(UnityWebRequest request)
        {
            // Polls once per frame, copying the request's downloadProgress into m_progress and
            // forwarding it.
            while (!request.isDone)
            {
                yield return null;
                m_progress = request.downloadProgress;
                OnProgress(this, m_progress);
            }
            request.Abort();
        }

        /// <summary>
        /// Stops both coroutines; a later Start creates new ones.
        /// </summary>
        public void Stop()
        {
            ElviLorThread.Stop(m_run_load);
            ElviLorThread.Stop(m_run_progress);
        }

        public float GetTime()
        {
            // Returns the finished duration once StartLoad has recorded it, and otherwise the time
            // since Start. For example, a start at 10 s read at 12.5 s gives 2.5.
            if (m_time != 0)
            {
                return m_time;
            }
            return Time.time - m_oldtime;
        }

        public string GetServerURL()
        {
            return m_serverUrl;
        }

        public string GetLocalURL()
        {
            return m_localUrl;
        }
    }
}
