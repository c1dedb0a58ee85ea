/*
 * Loads nearby nodes ring by ring over HTTP and reconciles them with the scene's items. SetHttpUrl
 * records the ring and sends the request, and the reply comes back through the Messenger event
 * "circle_geo_list" to ParseJson. ParseJson merges entries by nid into m_LoadDataDictionary, where
 * the first ring to deliver a nid keeps it. Rings 1 and 2 ask the item manager to continue with
 * ForLoad; ring 3 runs ContrastData and then EndLoad. While the item manager is in the photograph
 * state, FirstTimePhoto discards pending data and stops reconciliation.
 */
using UnityEngine;
using System.Collections.Generic;
using LitJson;

public class LoadDataManager  {
	
	/// <summary>
	/// A node's JSON paired with the ring it was first loaded in.
	/// </summary>
	class AbcData
	{
		public int ring;
		public JsonData jsondata;
	}
	private int m_loadCount;
	private float m_gpsN;
	private float m_gpsE;

	Dictionary<string,AbcData> m_LoadDataDictionary = new Dictionary <string,AbcData> ();
	List<ItemData> DeleteList = new List<ItemData> ();

	public LoadDataManager() {
		// The listener stays registered until OnDestroy is called.
		Messenger.AddListener <JsonData> ("circle_geo_list", ParseJson);
	}

	public void OnDestroy() {
		Messenger.RemoveListener <JsonData> ("circle_geo_list", ParseJson);
	}

	public void SetHttpUrl(float GpsN,float GpsE,int ring)
	{
		m_gpsN = GpsN;
		m_gpsE = GpsE;
		string Url = "/v1/node/circle_geo_list.json?ring="+ring.ToString()+"&geo_lng="+GpsE.ToString()+"&geo_lat="+GpsN.ToString()+"&page=0";
		// m_loadCount tells ParseJson which ring the next reply belongs to.
		m_loadCount = ring;
		ConnectionManager.instance.SendMessage(ConnectionType.Http,"circle_geo_list",Url);
	}

    private void ParseJson (JsonData jd){
	
			string tmpJson = jd.ToJson ();

			// Any reply whose serialized text contains an "error" key counts as a failure before
			// any field is read.
			if (tmpJson.IndexOf ("\"error\"") >-1) {
				PhotoScene.Instance.itemManager.LoadError ();
				return;
			}
		
			string index = (string)jd["ret_code"];
			int codeID =0;
			// A non-numeric ret_code leaves codeID at 0, which passes this check.
			int.TryParse (index,out codeID);
			if (codeID < 0) {
			    PhotoScene.Instance.itemManager.LoadError ();
			    return;
		    }

			if ((string)jd ["err_msg"] != "ok") {
				PhotoScene.Instance.itemManager.LoadError ();
				return;
			}

			// An empty first ring requests the newbie guide list under the same message name. Its
			// reply returns to ParseJson with m_loadCount still 1.
			if ((int)jd["total_rows"] <=0 && m_loadCount == 1) {
				string Url = "/v1/node/newbie_guide_list.json";
				ConnectionManager.instance.SendMessage(ConnectionType.Http,"circle_geo_list",Url);
				return;
			}			
		
			for(int i=0;i < jd["data"].Count;i++)
			{
				JsonData itemjd = jd["data"][i];
				// A nid already seen in an earlier ring is ignored, so the item keeps its first
				// ring.
				if (!m_LoadDataDictionary.ContainsKey (itemjd ["nid"].ToString ())) {
					
					AbcData tmpAbcData = new AbcData();
					tmpAbcData.ring = m_loadCount;
					tmpAbcData.jsondata = itemjd;
					m_LoadDataDictionary.Add(itemjd ["nid"].ToString (),tmpAbcData);
				}
			}
			if (m_loadCount == 3) {
				ContrastData();
				PhotoScene.Instance.itemManager.EndLoad();
			} else {
				PhotoScene.Instance.itemManager.ForLoad(); 
			}
	
	}
	

	public void ContrastData()
	{
		// With items already on screen, those whose nid is missing from the freshly loaded set go
		// to LayoutSetSposeDot before new data is applied.
		if (PhotoScene.Instance.itemManager.GetItmeDataObjectCount () == 0) {
			if(FirstTimePhoto())
			{
				return;
			}
	
		CreateData ();

		} else {
			Dictionary<string,ItemData> tmpItemDictionary = PhotoScene.Instance.itemManager.GetItemObjectDict ();
			
			foreach(KeyValuePair<string,ItemData>kvp in tmpItemDictionary)
			{
				if(!m_LoadDataDictionary.ContainsKey(kvp.Key))
				{
					DeleteList.Add(kvp.Value);
				}
			}
			
			for(int i=0;i < DeleteList.Count; i++)
			{
				PhotoScene.Instance.itemManager.LayoutSetSposeDot(DeleteList[i]);
			}
			DeleteList.Clear();

			
			CreateData ();
		}
	}

	
	void CreateData()
	{
		if(FirstTimePhoto())
		{
			return;
		}

		// UPdateClearItem runs even when nothing was loaded.
		PhotoScene.Instance.itemManager.UPdateClearItem ();
		if (m_LoadDataDictionary.Count == 0) {
			return;
		}
		foreach (KeyValuePair<string,AbcData>kvp in m_LoadDataDictionary) {
			
			if(FirstTimePhoto())
			{
				return;
			}

			// Unknown nids become new items built from the geo coordinates and the first pic_ids
			// entry. Known items are re-placed for their ring unless they are in photo mode.
			ItemData tmpItemData = PhotoScene.Instance.itemManager.FindItemData(kvp.Key);

            if (tmpItemData == null) {

				JsonData tmpjson = kvp.Value.jsondata;
				tmpItemData = new ItemData();
				JsonData FindGPS = tmpjson["geo"];
				tmpItemData.itemGpsN = double.Parse(FindGPS["latitude"].ToString());
				tmpItemData.itemGpsE = double.Parse(FindGPS["longitude"].ToString());
				tmpItemData.DataJson = tmpjson;
				tmpItemData.nid = tmpjson["nid"].ToString();

				JsonData tmpHttpJson = tmpjson["pic_ids"][0];
				tmpItemData.ImageHttpsite = tmpHttpJson["uri"].ToString();

				tmpItemData.width = int.Parse(tmpHttpJson["width"].ToString());
				tmpItemData.height = int.Parse(tmpHttpJson["height"].ToString());

				tmpItemData.ImageID =ImageManager2.urlToId(tmpHttpJson["uri"].ToString());
				tmpItemData.Ring = kvp.Value.ring;
				//加入对象信息
				PhotoScene.Instance.itemManager.CreateItem(tmpItemData,tmpItemData.Ring, false);
			}else{
				if(!tmpItemData.isPhoto)
				{
				PhotoScene.Instance.itemManager.UPdateItem(tmpItemData,kvp.Value.ring);
				}
			}
			
		}
		// Cleared so the next load cycle starts empty; AppearItem then plays the newly queued
		// items.
		m_LoadDataDictionary.Clear();		
		PhotoScene.Instance.itemManager.AppearItem ();
	}
	
	public void LoadError(string error)
	{
	}

	private bool FirstTimePhoto()
	{
		// In the photograph state all pending data is discarded and true is returned, which makes
		// callers stop.
		if(PhotoScene.Instance.itemManager.GetItemManagerState() == ItemManagerState.MANAGET_PHOTOGRAPH)
		{
			DeleteList.Clear();
			m_LoadDataDictionary.Clear();
			return true;
		}else{
			return false;
		}
	}
}
