/*
 * Sends a paged GET to public_geo_list.json with optional latitude, longitude and near parameters.
 * Execute parses the reply and reads each data entry without keeping anything. Error only logs the
 * code.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using LitJson;

public class SkyHttp_public_geo_list : HttpEvent
{
    public const string URL = "/v1/node/public_geo_list.json";
    public const string PROTOCOL_TYPE = "http://";
    public const TYPE GET_TYPE = TYPE.GET;
    public SkyHttp_public_geo_list() : base(PROTOCOL_TYPE + FileConfig.SERVER_URL + URL, GET_TYPE) { }



    /// <summary>
    /// Static, so a single dictionary is shared by every instance.
    /// </summary>
    public static Dictionary<string, UI_WorldItem_Data> UiworldDictionary = new Dictionary<string, UI_WorldItem_Data>();
    public int Sun;
    /// <summary>
    /// 发送请求
    /// </summary>
    public void send(int page, int page_rows, float geo_lat = -9999, float geo_lng = -9999, int near = -1)
    {
        try
        {
            startSend();
            addInt("page", page);
            addInt("page_rows", page_rows);
            // -9999 means omitted for coordinates and -1 means omitted for near, e.g. send(1, 20)
            // gives ?page=1&page_rows=20&.
            if (geo_lat != -9999)
            {
                addFloat("geo_lat", geo_lat);
            }
            if (geo_lng != -9999)
            {
                addFloat("geo_lng", geo_lng);
            }
            if (near != -1)
            {
                // near is an int but goes through addFloat, so it is formatted as a float; 5 still
                // appears as 5.
                addFloat("near", near);
            }

            endSend();
        }
        catch (Exception e)
        {
            MSDebug.LogError(e.ToString());
        }
    }
    public override void Execute(string s)
    {
        JsonData jd = JsonMapper.ToObject(s);
        for (int i = 0; i < jd["data"].Count; i++)
        {
            JsonData data = jd["data"][i];
        }
    }

    public override void Error(string id)
    {
        Debug.Log(id);
    }

}
