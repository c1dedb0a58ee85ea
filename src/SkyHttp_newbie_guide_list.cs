/*
 * Fetches the newbie guide list with a GET that has no parameters. Each returned entry becomes a
 * Story tagged ABCstate.A, stamped with the position last stored in the static fields and added to
 * SkyDataManager under its nid. Max[0] records expect_rows. ItemStoryManager.loadStory(false)
 * signals success. An empty result, an unreadable header or a transport error calls
 * loadStory(true) instead.
 */
using System;
using UnityEngine;
using LitJson;

/// <summary>
/// 获取列表
/// </summary>
public class SkyHttp_newbie_guide_list : HttpEvent
{
    public const string URL = "/v1/node/newbie_guide_list.json";
    public const string PROTOCOL_TYPE = "http://";
    public const TYPE GET_TYPE = TYPE.GET;
    public SkyHttp_newbie_guide_list() : base(PROTOCOL_TYPE + FileConfig.SERVER_URL + URL, GET_TYPE) { }

    //全服搜索的时候起作用，保证全服搜索从离用户最近的点怕开始；
    public static float geo_lng = 0;
    /// <summary>
    /// SkyHttp_public_geo_listA.send writes these fields and Execute reads them, so guide stories
    /// get the most recent search position, including -9999 when no coordinate was given.
    /// </summary>
    public static float geo_lat = 0;

    /// <summary>
    /// 发送请求
    /// </summary>
    public void send()
    {
        try
        {
            // With no add calls, the request goes to the base address followed by a bare "?".
            startSend();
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

        try
        {
            // Negative expect_rows with ret_code 0 is treated as an empty result; a missing or
            // non-integer field throws into the catch, and both paths call loadStory(true).
            if (
            (int)jd["expect_rows"] < 0 &&
            (int)jd["ret_code"] == 0)
            {
                ItemStoryManager.Instance.loadStory(true);
                return;
            }
        }
        catch (Exception)
        {
              ItemStoryManager.Instance.loadStory(true);
            return;
        }
     

        for (int i = 0; i < jd["data"].Count; i++)
        {
            JsonData data = jd["data"][i];
            Story story = new Story();
            story.setObjectFromJson(data);
            // Overwrites the position that setObjectFromJson read with the stored search position.
            story.address.latitude = geo_lat;
            story.address.longitude = geo_lng;
            ItemStoryManager.Instance.Max[0] = (int)jd["expect_rows"];
            int abb = (int)jd["expect_rows"];
            story.abc = ABCstate.A;
            
            SkyDataManager.Instance.AddItem(story.nid, story);
        }
      
        // loadStory(false) is the only success signal, and every failure path passes true.
        ItemStoryManager.Instance.loadStory(false);
    }

    /// <summary>
    /// 发生错误
    /// </summary>
    /// <param name="id"></param>
    public override void Error(string id)
    {
        ItemStoryManager.Instance.loadStory(true);
    }
}
