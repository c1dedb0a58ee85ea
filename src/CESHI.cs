/*
 * Builds a GET request to the circle geo list endpoint and handles its JSON reply. send resets the
 * request, adds ring and any coordinates or page that were given, then hands the request to
 * HTTPManager. The reply comes back later through Execute. Execute stops when expect_rows is
 * negative and ret_code is 0. Otherwise it takes only the first entry of data and passes that
 * entry's JSON to the ActionPhotographUpload component on ItemStoryManager. Error only logs the
 * code it receives.
 */
using System;
using UnityEngine;
using LitJson;
/// <summary>
/// 测试用
/// 
/// </summary>
public class CESHI : HttpEvent
{
    public const string URL = "/v1/node/circle_geo_list.json";
    public const string PROTOCOL_TYPE = "http://";
    public const HttpEvent.TYPE GET_TYPE = HttpEvent.TYPE.GET;
    /// <summary>
    /// The full address is copied when the object is built, so a later change to
    /// FileConfig.SERVER_URL affects only requests created afterwards.
    /// </summary>
    public CESHI() : base(PROTOCOL_TYPE + FileConfig.SERVER_URL + URL, GET_TYPE) { }

    int A = 0;
    int B = 0;
    int C = 0;


    /// <summary>
    /// 发送请求
    /// </summary>
    public void send(int _ring, float geo_lng = -9999, float geo_lat = -9999, float Page = -9999)
    {
        try
        {
            startSend();

            addInt("ring", _ring);

            // -9999 marks an argument as not given, and such arguments are left out of the query;
            // e.g. send(2) produces base?ring=2&.
            if (geo_lng != -9999)
            {
                addFloat("geo_lng", geo_lng);
            }
            if (geo_lat != -9999)
            {
                addFloat("geo_lat", geo_lat);
            }
            if (Page != -9999)
            {
                addFloat("page", Page);
            }
            endSend();
        }
        catch (Exception e)
        {
            Debug.Log("===" + e);
        }
    }
    public override void Execute(string s)
    {

        JsonData jd = JsonMapper.ToObject(s);
        // Both conditions must hold for the early return; if expect_rows is negative but ret_code
        // is not 0, processing continues.
        if (
               (int)jd["expect_rows"] < 0 &&
               (int)jd["ret_code"] == 0)
        {
            return;
        }
          // Only index 0 of data is read, however many entries the reply holds.
          for (int k = 0; k <1; k++)
        {
            JsonData data = jd["data"][k];
            Story story = new Story();
              story.setObjectFromJson(data);

           ItemStoryManager.Instance.GetComponent<ActionPhotographUpload>().CreateItem(data.ToJson());
        }
    }

    public override void Error(string id)
    {
        MSDebug.Log(id);
    }

}
