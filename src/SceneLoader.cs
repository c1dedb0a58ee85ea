/*
 * Queues download items and loads them one after another in a coroutine, saving each to a file and
 * averaging per-item progress into the loading UI. Callers add items with AddLoadItem, then run
 * OnLoad. Each item's progress callback stores its own share and asks the loader to recompute the
 * total. On error the queue is dropped and the error page is shown.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Elvilor.Engine;
using Elvilor.UI;

public class SceneLoader : AbstractSceneLoader
{
	
#region API

	public SceneLoader()
	{
		
	}
	
	~SceneLoader()
	{
		
	}
	
    public void OnEnd() {
        ElvilorDebug.Debug("关闭了 弹出下载页面 SceneLoader OnEnd");
        //加载结束
        UIManager.loading.Hide();
    }

    // 在此错误发生时可以在用户界面提示用户网络或者下载发生了错误
    public void OnLoadError(string err) {
        // The queue and state are reset and every loading overlay hidden before the throw, so the
        // error page stays on screen and a later load starts empty.
        ClearItems();
        State = STATE.NORMAL;
        ErrorPage.Show();
        UIManager.loading.Hide();
        ElvilorDebug.Debug("关闭了 弹出下载页面 SceneLoader OnLoadError");
        UIManager.waitting.Hide();
        ElvilorDebug.Debug("关闭了 弹出等待页面 old scene loader");
        throw new Exception(err);
    }

    // 在此你可以更新UI提示用户下载进度
    public void OnProgress(float all_progress, float item_progress)  
    {
        UIManager.loading.SetProgress(all_progress, item_progress);
    }

    public STATE State
    {
        get
        {
            return this.state;
        }
        set
        {
            this.state = value;
        }
    }
	
	
	protected void ClearItems()
	{
		m_items.Clear();
	}
	
    public void AddLoadItem(string url, string saveFile , int version, ResLoaderAction callback = null)
	{
		m_items.Add (new LoadItem ( this, url,  saveFile,  version,  callback));
	}

#endregion
	
#region 继承

	
    public virtual IEnumerator OnLoad() {
        
        // Items run strictly in order: each LoadAndSave must finish before the next starts, and
        // the queue is cleared only after the last one.
        yield return new UnityEngine.WaitForFixedUpdate();
        for (int i = 0; i < m_items.Count; i++) {
            yield return ResLoader.LoadAndSave(m_items[i].m_saveFile, m_items[i].m_url, m_items[i].m_version, m_items[i].m_callback_www, m_items[i].GetProgress);
        }

        yield return new UnityEngine.WaitForFixedUpdate();

        m_items.Clear();
    }
	
	public virtual void SetProgress(float progress)
	{
		float sum = 0.0f;
		foreach(LoadItem item in m_items) 
		{
			sum += item.m_progress;
		}
		// The first value is the mean of all items' stored progress, e.g. two items at 1.0 and 0.5
		// give 0.75; the second is the progress of the item that just reported.
		OnProgress (sum / m_items.Count, progress);
	}

    #endregion

    #region 变量

    public enum STATE : int{
        NORMAL,
        LOADING
    }
    private List<LoadItem> m_items	=	new List<LoadItem>();
	
	private Elvilor.UI.SLoading m_loading;
#endregion

#region 结构

	private class LoadItem
	{
		//构造函数
		public LoadItem(SceneLoader _parent,string _url,string saveFile,int version,ResLoaderAction _callback)
		{
			m_parent = _parent;
			//复制参数
			m_url = _url;
			m_saveFile = saveFile;
			m_version	= version;
			m_callback_www = _callback;
			m_progress = 0;
		}

		public void GetProgress(float progress)
		{
			m_progress = progress;
			m_parent.SetProgress (progress);
		}

		public SceneLoader m_parent;
		public string m_url;
		public string m_saveFile;
		public int m_version;
		public ResLoaderAction m_callback_www;
		public float m_progress;
	}
	
    private STATE state = STATE.NORMAL;
#endregion

#region AbstractSceneLoader

    public void AddLoadItem(string url, int verstion)
    {
    }

    #endregion
}
