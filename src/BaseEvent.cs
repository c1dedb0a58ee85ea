/*
 * Handles three messenger events. One reloads the home page. The other two take a photo through
 * the current camera. On success they pass the saved file name to the native side, and on failure
 * they show an alert. The first variant hides every Canvas while the shot is taken and then puts
 * each one back as it was.
 */
using Elvilor.Engine;
using LitJson;
using UnityEngine;

public class BaseEvent
{
	public BaseEvent()
	{
        Messenger.AddListener("BASEEVENT_GET_HOME", GetHome);
		Messenger.AddListener("BASEEVENT_SCREENSHOTS_SHARE",ScreenshotsAndShare);
		Messenger.AddListener("BASEEVENT_SCREENSHOTS_SHARE_UI",ScreenshotsAndShareUI);
	}


	/// <summary>
	/// Removes the three handlers when the garbage collector finalizes this object.
	/// </summary>
	~BaseEvent()
	{
		Messenger.RemoveListener("BASEEVENT_GET_HOME", GetHome);
		Messenger.RemoveListener("BASEEVENT_SCREENSHOTS_SHARE",ScreenshotsAndShare);
		Messenger.RemoveListener("BASEEVENT_SCREENSHOTS_SHARE_UI",ScreenshotsAndShareUI);
	}

    void GetHome()
    {
        ScenePageManager.RequestScenePage(ScenePageManager.HomePage);
    }

	void ScreenshotsAndShare()
	{
		// With no current camera, the request is ignored.
		if(Elvilor.Camera.SCameraManager.currentCamera == null)
			return;
		
		bool[] bActivity = null;
		
		// Records each canvas's active state before hiding them all, so the callback can restore
		// it.
		Canvas[] canvaralist = Object.FindObjectsOfType(typeof(Canvas)) as Canvas[];
		if (canvaralist != null && canvaralist.Length > 0) 
		{
			bActivity = new bool[canvaralist.Length];
			for (int i = 0; i < canvaralist.Length; i++)
			{
				bActivity[i] = canvaralist[i].isActiveAndEnabled;
			}
		}
		
		for(int i = 0; i < canvaralist.Length; i++)
		{
			// Hides every canvas, so the UI is left out of the photo.
			canvaralist[i].gameObject.SetActive(false);
		}
		
		
		Elvilor.Camera.SCameraManager.currentCamera.PhotographFile((isok,filename)=>
		                                                         {
			
			
			
			
			if(bActivity != null)
			{
				for(int i = 0; i < canvaralist.Length; i++)
				{
					// Any canvas with no recorded state is set active.
					canvaralist[i].gameObject.SetActive(bActivity.Length > i ? bActivity[i] : true);
				}
			}else
			{
				for(int i = 0; i < canvaralist.Length; i++)
				{
					canvaralist[i].gameObject.SetActive(true);
				}
			}
			
			if(isok)
			{
				SU2NConnection.instace.U2N_U_Cheese(filename);
			}else{
				UIManager.alert.Show("对不起，拍摄照片失败。","返回");
			}
		});
	}
	
	void ScreenshotsAndShareUI()
	{
		if(Elvilor.Camera.SCameraManager.currentCamera == null)
			return;
		
		// Unlike the variant above, this one leaves the canvases visible, so the UI appears in the
		// photo.
		Elvilor.Camera.SCameraManager.currentCamera.PhotographFile((isok,filename)=>
		                                                         {
			if(isok)
			{
				SU2NConnection.instace.U2N_U_Cheese(filename);
			}else{
				UIManager.alert.Show("对不起，拍摄照片失败。","返回");
			}
		});
		
	}
}
