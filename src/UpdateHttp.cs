/*
 * Receives GPS coordinates, sets UPdateState to 1, formats them into guiString and sends a geo
 * list request. Start adds UpdatePhotoRefresh to the same GameObject.
 */
using EvteTia;
using UnityEngine;
public class UpdateHttp : MonoBehaviour
{
    public int UPdateState=0;
    public float UpTime = 0;
    public string guiString = "UpdateHttp:  x:y:";
    // Use this for initialization
    void Start()
   {
       
        gameObject.AddComponent<UpdatePhotoRefresh>();
    }
    /// <summary>
    /// GPS更新
    /// </summary>
    /// <param name="N"></param>
    /// <param name="E"></param>
    public void GpsUpdate(float N, float E)
    {
        MSDebug.Log("GpsUpdate" + N + "======" + E);
        UPdateState = 1;
        // "#.00000" always gives five decimals but drops a leading zero: 31.2 becomes "31.20000"
        // and 0.5 becomes ".50000".
        guiString = " x:" + N.ToString("#.00000") + "       y:" + E.ToString("#.00000");
   
        SkyHttp_public_geo_listA skyHttp = new SkyHttp_public_geo_listA();
     
        // E is passed before N.
        skyHttp.send(1, E, N, 0);//写死1
    }
    /// <summary>
    /// 推送更新
    /// </summary>
    public void TuisongUpdate()
    {
        // Only sets the state to 2.
        UPdateState = 2;
       
    }
}
