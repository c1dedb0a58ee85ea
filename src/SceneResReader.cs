/*
 * Reads cached resource files for a scene, and can fetch a resource first when its version sidecar
 * is missing or older than requested. Read only queues local paths; Start shows the loading
 * overlay and, at the end of the frame, reads every queued file, counting successes and failures
 * until all have reported, then calls OnEnd. It listens for the broadcast from SceneLoader2 so
 * that no reads happen when that loader reported an empty batch.
 */
using System;
using System.Collections.Generic;
using Elvilor.Engine;
using LitJson;
using UnityEngine;
using UnityEngine.Events;

public class SceneResReader
{
	private class LoadItem
	{
		public string url;
		public OnFileReader reader;
		public OnFileReaderError err;
	}
	
    private ElvilorAbstractFileLoaderManager m_loaderManager;
    private ElvilorAbstractFileIOManager m_fileIOManager;
    private List<LoadItem> items = new List<LoadItem>();
    private Action<ElvilorAbstractFileReader, ElvilorFileReaderErrorTpye> on_error;
    private Action on_end;
    private int m_num;
    /// <summary>
    /// Starts true, so until a broadcast arrives Start skips reading and ends at once.
    /// </summary>
    private bool m_sendloader_is_run = true;

    public SceneResReader() {
        Messenger.AddListener<bool>("SENDLOADER_IS_RUN", SENDLOADER_IS_RUN);
        m_fileIOManager		=	new ElvilorFileIOManager();
        m_loaderManager		=	new ElvilorFileLoaderManager(null, null, null, null, 60, 1);
        on_error = OnError;
    }

    ~SceneResReader()
    {
        Messenger.RemoveListener<bool>("SENDLOADER_IS_RUN", SENDLOADER_IS_RUN);
    }

    /// <summary>
    /// Receives true from SceneLoader2.Start when it had nothing queued and false when it had
    /// downloads.
    /// </summary>
    private void SENDLOADER_IS_RUN(bool isrun) {
        m_sendloader_is_run = isrun;
    }

    public void Read(string file, OnFileReader reader = null, OnFileReaderError err = null) {
        // Uses the same URL-to-file mapping as the loaders, so a queued path points at where a
        // download was saved.
        string localURL = FileCacheManager.BASE_URL + ResLoader.UrltoFile(file);
        LoadItem item = new LoadItem();
        item.url = localURL;
        item.reader = reader; item.err = err;
        items.Add(item);
    }

    public void Start() {
        
        UIManager.loading.Show();
        UIManager.loading.SetProgress(1, 0);
        ElviLorThread.DelayEndOfFrame(delegate {
            // The counter is reset for each run. Successes and failures both count, so OnEnd fires
            // once every item has reported. With nothing loaded or nothing to read it fires at once.
            m_num = 0;
            // A true flag means the last loader batch was empty, so the queued files are not read
            // at all.
            if (m_sendloader_is_run || items.Count == 0) {
                OnEnd();
                return;
            }
 
            foreach(LoadItem item in items)
            {
                m_fileIOManager.Read(
                    item.url,
                    delegate (ElvilorAbstractFileReader reader, byte[] data) {
                        if (item.reader != null) {
                            item.reader(reader, data);
                        }
                        m_num++;
                        if (m_num == items.Count) {
                            OnEnd();
                        }
                    },
                    delegate (ElvilorAbstractFileReader reader, ElvilorFileReaderErrorTpye err) {
                        if (item.err != null) {
                            item.err(reader, err);
                        }
                        // The per-item error callback runs first, then the shared alert from
                        // OnError.
                        if (on_error != null) {
                            on_error(reader, err);
                        }
                        m_num++;
                        if (m_num == items.Count) {
                            OnEnd();
                        }
                    },
                    null
                );
            }
            
        });
    }

    public void ReadOrLoad(string url, int version, OnFileReader on_reader = null, OnFileReaderError on_err = null) {
        string localURL = FileCacheManager.BASE_URL + ResLoader.UrltoFile(url);
        ElvilorFileReader verReader = new ElvilorFileReader(localURL + ".ver", null, null, null);
        verReader.SetOnError(
            delegate(ElvilorAbstractFileReader r, ElvilorFileReaderErrorTpye e) {
                DownloadRes(url, version, on_reader, on_err);
            });
        verReader.Read();
        if (verReader.GetData() != null) {
            bool download = false;
            string str = System.Text.Encoding.UTF8.GetString(verReader.GetData());
            JsonData data = JsonMapper.ToObject(str);
            if (data.Contains("version") && data["version"].IsInt) {
                int ver = (int) data["version"];
                // -1 always fetches; otherwise a stored version below the requested one does, e.g.
                // 2 against 4 fetches, while 4 against 4 fetches nothing here.
                download = version == -1 || ver < version;
            }
            if (download) {
                DownloadRes(url,version, on_reader, on_err);
            }

        }
    }

    private void DownloadRes(string url, int version, OnFileReader on_reader, OnFileReaderError on_err) {
        string localURL = FileCacheManager.BASE_URL + ResLoader.UrltoFile(url);
        // After a successful download the sidecar is written and the file is read into on_reader;
        // if the download fails the local path is still read, so the caller's callbacks are handed
        // to a read on both paths.
        m_fileIOManager.Delete(localURL, null, null);
		m_loaderManager.AddLoad(
			url, 
			localURL, 
			delegate(ElvilorAbstractFileLoader loader) {
                string json = "{\"version\":" + version + "}";
				m_fileIOManager.Wait(localURL + ".ver", System.Text.Encoding.UTF8.GetBytes(json), null, null);
				m_fileIOManager.Read(localURL, on_reader, on_err, null);
			},
			null,
			delegate(ElvilorAbstractFileLoader loader, ElvilorFileLoaderErrorTpye err) {
			    m_fileIOManager.Read(localURL, on_reader, on_err, null);
			}
		);
        // Unlike SceneLoader2, this starts its own manager right away for each fetch.
        m_loaderManager.Start();
    }

    public void CleanAll() {
    }

    public void OnError(ElvilorAbstractFileReader reader, ElvilorFileReaderErrorTpye error) {
        // Shows a one-button alert naming the failed file; the button only closes it.
        UIManager.alert.Show("资源 ‘" + reader.GetFile() + "’ 无法加载。", "继续",
                delegate {

                },
                null, null, null, null, null);
    }

    public void SetOnEnd(Action _end) {
        on_end = _end;
    }

    public void OnEnd() {
        // The caller's end callback runs before the overlay shown by Start is hidden.
        if (on_end != null) {
            on_end();
        }

        UIManager.loading.Hide();
    }

}
