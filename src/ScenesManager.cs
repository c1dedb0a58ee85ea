/*
 * Tracks the scenes it has loaded in curScenes and is the one place that adds, removes, hides,
 * shows and pauses them. Scenes load additively in a coroutine and are tracked only once an active
 * object with the scene's name and a Scene component is found. Scene_State messages switch the Sao
 * scene in and out together with cloud recognition, and application pause is passed on to every
 * tracked scene.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.SceneManagement;
using UnityEngine.Profiling;
using LitJson;

public class ScenesManager : MonoBehaviour {

	public static ScenesManager instance;

	public enum AddSceneType{
		Additive,
		Single,
		Single_HideOthers,//隐藏其他场景
	}

	public List<Scene> curScenes=new List<Scene>();

    bool paused = false;
	void Awake()
	{
		instance = this;
	}

	void Start(){
		Messenger.AddListener<JsonData>(ScenesManagerMessage.Scene_State, SceneChanged);
    }

	void OnDestroy(){
		//释放；
		RemoveAllScenes ();
		Messenger.RemoveListener<JsonData>(ScenesManagerMessage.Scene_State, SceneChanged);
        
	}

    public void OnApplicationPause(bool isPause)
    {
        paused = isPause;
        if (paused)
        {
            // Pausing drops the frame rate to 1; resuming sets 60, not whatever rate was in use
            // before the pause.
            Application.targetFrameRate = 1;
            foreach (Scene scene in curScenes)
            {
                scene.Pause(true);
            }
        }
        else
        {
            Application.targetFrameRate = 60;
            foreach (Scene scene in curScenes)
            {
                scene.Pause(false);
            }
        }
    }

    public void SceneChanged(JsonData jd)
    {
        // Only the state values 5 and 6 are handled; any other value is ignored.
        switch(jd["state"].ToString())
        {
            case "5":
                SaoScene.isShow = true;      
                ElviLorManager.instance.cameraManager.StartCloudReco();
                instance.AddScene("Sao", AddSceneType.Additive);
                // AddScene only starts the load, so Sao joins curScenes after this call and is not
                // hidden by it, while every scene tracked so far is hidden.
                HideAllScenes();
				if (Application.platform == RuntimePlatform.IPhonePlayer) {
					ElviLorManager.instance.ShowNativeUi(false);
				}
				break;
            case "6":
                {
                    try
                    {
                        SaoScene.isShow = false;
                        ElviLorManager.instance.cameraManager.StopCloudReco();
                        instance.RemoveScene("Sao");
                        ShowAllScenes();
						if (Application.platform == RuntimePlatform.IPhonePlayer) {
							ElviLorManager.instance.ShowNativeUi(true);
						}
                        // The next GPS fix starts the photo wall's reload loop again, unless Scene_Mode
                        // starts it first.
                        PhotoScene.Instance.itemManager.isOpenLoad = true;
						Messenger.Broadcast<JsonData>(ScenesManagerMessage.Scene_Mode, jd);
                        ElviLorInputEvent.instance.Pause(false);
                    } catch (System.Exception ex)
                    {
                        // Any exception while leaving Sao is sent to the native side as a log
                        // instead of propagating.
                        NativeConnection.instance.Send_log(ex.ToString());
                    }
                }     
                break;
        }
    }


	// ---------------------------
	// 场景管理
	// ---------------------------
	public void AddScene(string sceneName,AddSceneType type=0)
	{
		// The default type 0 is Additive, the first enum member; Single unloads all tracked scenes
		// first, and Single_HideOthers hides them first.
		if (type == AddSceneType.Additive) 
		{
			StartCoroutine(AddSceneAdditive(sceneName));
		} 
		else if(type == AddSceneType.Single)
		{
			RemoveAllScenes ();
			StartCoroutine(AddSceneAdditive(sceneName));
		}
		else if(type == AddSceneType.Single_HideOthers)
		{
			HideAllScenes ();
			StartCoroutine(AddSceneAdditive(sceneName));
		}
	}

	IEnumerator AddSceneAdditive(string sceneName) {

        AsyncOperation loadingAsync = null;
		loadingAsync=SceneManager.LoadSceneAsync(sceneName,LoadSceneMode.Additive);
        yield return loadingAsync;

        // GameObject.Find returns only an active object with this exact name; if none is found,
        // the scene stays loaded but is not tracked.
        GameObject go = GameObject.Find (sceneName);
		Scene scene=null;
		if (go != null)
		{
            scene=go.GetComponent<Scene> ();
			// RemoveScene and RemoveAllScenes unload by sceneName, so it must be set here.
			scene.sceneName = sceneName;
			scene.curState = Scene.State.Normal;
			scene.Open ();
            curScenes.Add(scene);
            Debug.Log("ScenesManager: scene " + sceneName + " opened");
		}
        yield return 0;  
    }

	public void RemoveScene(string sceneName)
	{
		foreach (Scene scene in curScenes) 
		{
			if (scene.sceneName == sceneName)
			{
				scene.Close();
				// The list changes inside foreach, so the break that follows is required, since
				// enumerating further would throw; only the first match is removed.
				curScenes.Remove (scene);
				SceneManager.UnloadScene (sceneName);
				break;
			}
		}
	}

	/// <summary>
	/// 关闭所有的场景。
	/// </summary>
	public void RemoveAllScenes()
    {
		foreach (Scene scene in curScenes) 
		{
			scene.Close ();
			SceneManager.UnloadScene (scene.sceneName);
		}
        // Clearing after the loop, rather than removing inside it, keeps the enumeration valid.
        curScenes.Clear();
    }

    /// <summary>
    /// 隐藏所有场景
    /// </summary>
    public void HideAllScenes()
	{
		foreach (Scene scene in curScenes) 
		{
			scene.Hide ();
		}
	}
	/// <summary>
	/// 显示所有场景
	/// </summary>
	public void ShowAllScenes()
	{
		foreach (Scene scene in curScenes) 
		{
			scene.Show ();
		}
	}

    public void ShowScenesHideOthers(List<string> showList)
    {
        foreach (Scene scene in curScenes)
        {
            bool isshow = false;
            for (int i = 0; i < showList.Count; i++)
            {
                // Matches on the GameObject name, not sceneName. For example, with the list Main
                // and with Main and Photo in Normal and Sao paused, only Photo is hidden; listed
                // scenes are not shown.
                if (scene.name == showList[i])
                {
                    isshow = true;
                }
            }
            if(!isshow && scene.curState==Scene.State.Normal)
            {
                scene.Hide();
            }
        }
    }

    public void ResumeAllScenes()
    {
        foreach (Scene scene in curScenes)
        {
            // Only hidden scenes are shown again; paused ones keep their state.
            if (scene.curState == Scene.State.Hide)
            {
                scene.Show();
            }
        }
    }

    public Scene GetScene(string name)
    {
        foreach (Scene scene in curScenes)
        {
            // Like ShowScenesHideOthers, this matches on the GameObject name, not sceneName.
            if(scene.name==name)
            {
                return scene;
            }
        }
        return null;
    }

    public void ShowScene(string name, bool isShow)
    {
        Scene scene = GetScene(name);
        if(scene!=null)
        {
            if (isShow)
            {
                scene.Show();
            }
            else
            {
                scene.Hide();
            }
        }
    }

    private static Dictionary<string, int> cf;
    void OnGUI()
    {
    }

    
}
