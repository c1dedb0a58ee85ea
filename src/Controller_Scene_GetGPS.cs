/*
 * On SCENE_GETGPS, parses x, y, z, LAccuracy and HAccuracy from the message and passes them to
 * UpdatePhotoRefresh.SetUpdateHttp.
 */
using UnityEngine;
using LitJson;

/// <summary>
/// GPS信息
/// </summary>
public class Controller_Scene_GetGPS : ControllerAbstract
{
    private float GpsN;
    private float GpsE;
    private float Hiehgt;
    private float LAccuracy;
    private float HAccuracy;
	public override void Start()
	{
        Messenger.AddListener<JsonData>(UIEventConfig.SCENE_GETGPS, Update);
	}

	public override void End()
	{
        Messenger.RemoveListener<JsonData>(UIEventConfig.SCENE_GETGPS, Update);
	}

	void Update(JsonData jd)
	{
        // A missing field or unparsable number throws; the exception is logged and SetUpdateHttp
        // is skipped, though fields parsed before the failure keep their new values.
        try
        {
            GpsN = float.Parse(jd["x"].ToString());
            GpsE = float.Parse(jd["y"].ToString());
            Hiehgt = float.Parse(jd["z"].ToString());
            LAccuracy = float.Parse(jd["LAccuracy"].ToString());
            HAccuracy = float.Parse(jd["HAccuracy"].ToString());

            SkySceneManager.Instance.GetComponent<UpdatePhotoRefresh>().SetUpdateHttp(GpsN, GpsE, Hiehgt, LAccuracy, HAccuracy);
        }
        catch (System.Exception e)
        {
            MSDebug.Log("e:Controller_Scene_GetGPS ："+e.ToString());
        }
	}
}
