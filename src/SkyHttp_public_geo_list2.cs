/*
 * Sends the same paged public_geo_list.json GET as SkyHttp_public_geo_list, with the same optional
 * parameters. Execute builds a Story from each data entry with setObjectFromJson. The Story is not
 * stored or passed on.
 */
using System;
using UnityEngine;
using LitJson;

/// <summary>
/// 获取列表
/// </summary>
public class SkyHttp_public_geo_list2 : HttpEvent
{
    public const string URL = "/v1/node/public_geo_list.json";
    public const string PROTOCOL_TYPE = "http://";
    public const TYPE GET_TYPE = TYPE.GET;
    public SkyHttp_public_geo_list2() : base(PROTOCOL_TYPE + FileConfig.SERVER_URL + URL, GET_TYPE) { }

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
            // -9999 leaves a coordinate out and -1 leaves near out, e.g. send(2, 10, 30.5f) gives
            // ?page=2&page_rows=10&geo_lat=30.5&.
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
                addFloat("near", near);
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
        // A reply with an empty data array does nothing.
        for (int i = 0; i < jd["data"].Count; i++)
        {
            JsonData data = jd["data"][i];
            Story story = new Story();
            story.setObjectFromJson(data);
        }

    }

    public override void Error(string id)
    {
        MSDebug.Log(id);
    }

}
