/*
 * Sends a ring-based GET to circle_geo_list.json and stores the returned stories in
 * SkyDataManager. send records the search position in SkyHttp_newbie_guide_list's static fields,
 * then builds the query. The value of SkyDataManager.RequestState when the reply arrives decides
 * how entries are read. In C mode only nid and coordinates are kept. In A and B modes the full
 * Story is parsed. Each mode tags its stories and stores expect_rows in its own
 * ItemStoryManager.Max slot. A successful reply ends with loadStory(false), and an empty reply, an
 * unreadable header or a transport error gives loadStory(true).
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using LitJson;

public class SkyHttp_public_geo_listA : HttpEvent
{
    public const string URL = "/v1/node/circle_geo_list.json";
    public const string PROTOCOL_TYPE = "http://";
    public const TYPE GET_TYPE = TYPE.GET;

    int A = 0;
    int B = 0;
    int C = 0;


     /// <summary>
     /// Collects the latitude and longitude of every B story this instance receives; nothing here
     /// clears it.
     /// </summary>
     private List<Vector2> mmmmm = new List<Vector2>();
     private Vector2  mmmmm2;

    public SkyHttp_public_geo_listA() : base(PROTOCOL_TYPE + FileConfig.SERVER_URL + URL, GET_TYPE) { }

    //全服搜索的时候起作用，保证全服搜索从离用户最近的点怕开始；
    public void send(int _ring, float geo_lng = -9999,  float geo_lat = -9999,float Page = -9999)
    {
        // Stored as (latitude, longitude), the same order as the B entries in mmmmm.
        mmmmm2 = new Vector2(geo_lat,geo_lng);
        try
        {
            // Written before startSend, so the guide-list request uses this position even when a
            // coordinate is the -9999 "not given" value.
            SkyHttp_newbie_guide_list.geo_lng = geo_lng;
            SkyHttp_newbie_guide_list.geo_lat = geo_lat;
            startSend();

            addInt("ring", _ring);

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
        try
        {
            // Negative expect_rows with ret_code 0 counts as an empty result; a missing or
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

        // RequestState is read when the reply arrives, not when it was sent, so it decides whether
        // the stories land in bucket A, B or C.
        if (SkyDataManager.Instance.RequestState == ABCrequestState.C)
        {
            for (int i = 0; i < jd["data"].Count; i++)
            {
                Story story = new Story();
                JsonData data = jd["data"][i];
                String lsitString = data.ToJson();
                // Only nid and the geo coordinates are taken; the coordinates go through ToString
                // and double.Parse, so they can come as JSON numbers or as strings.
                story.nid = data["nid"].ToString();
                JsonData geo = data["geo"];
                 String ss2 = geo.ToJson();
                  story.address.latitude = double.Parse(geo["latitude"].ToString());
                story.address.longitude = double.Parse(geo["longitude"].ToString());
                story.abc = ABCstate.C;
                SkyDataManager.Instance.AddItem(story.nid, story);
               
                // Max[2] holds the C count, Max[1] the B count and Max[0] the A count; each is set
                // once per entry, so an empty data array leaves it unchanged.
                ItemStoryManager.Instance.Max[2] = (int)jd["expect_rows"];
            }
        }
        else
        {
            for (int i = 0; i < jd["data"].Count; i++)
            {
                   
            JsonData data = jd["data"][i];
                Story story = new Story();
            story.setObjectFromJson(data);

                // B and A are checked separately, and a story in neither mode is still added, with
                // abc as setObjectFromJson left it.
                if (SkyDataManager.Instance.RequestState == ABCrequestState.B)
                {
                    ItemStoryManager.Instance.Max[1] = (int)jd["expect_rows"];
                    //测试用
                    Vector2 xx;
                    xx= new Vector2();
                    // The coordinates are narrowed from double to float to fit Vector2.
                    xx.x= (float)story.address.latitude;
                    xx.y = (float)story.address.longitude;
                    mmmmm.Add(xx);
                   story.abc = ABCstate.B;
                }

                if (SkyDataManager.Instance.RequestState == ABCrequestState.A)
                {
                    ItemStoryManager.Instance.Max[0] = (int)jd["expect_rows"];
                    int abb = (int)jd["expect_rows"];
                    story.abc = ABCstate.A;
                }

            SkyDataManager.Instance.AddItem(story.nid, story);
            }
        }
        // Reached for C, B and A replies alike, including one with an empty data array.
        ItemStoryManager.Instance.loadStory(false);
    }

    public override void Error(string id)
    {
        // A transport error counts as a failed load, the same as an empty reply.
        ItemStoryManager.Instance.loadStory(true);
        MSDebug.Log(id);
    }

}
