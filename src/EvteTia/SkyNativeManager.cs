/*
 * Bridges Unity and the Android side through two Java handles: the current UnityPlayer activity,
 * used for image requests, and the Unity_Receive singleton, used for rotation, location and
 * generic JSON calls. Outgoing calls send a JSON string with a "fun" name to Unity_CallBack, and
 * any JSON string it returns goes through Native_CallBack, which rebroadcasts its "data" on the
 * Messenger under that "fun" name. Methods taking a status or "id|args" string turn native results
 * into Messenger events or ImageManager requests.
 */
using UnityEngine;
using System.Collections;
using System;
using LitJson;
using System.Collections.Generic;

namespace EvteTia
{

	public class SkyNativeManager : MonoBehaviour
	{
		
		/// <summary>
		/// Set in Awake, so the most recently awakened component wins; it is null before any Awake
		/// runs.
		/// </summary>
		private static SkyNativeManager instance;
		
	
		AndroidJavaClass javaClass = null;
		AndroidJavaObject javaObject = null;
	
		
		AndroidJavaClass javaClass_img = null;
		AndroidJavaObject javaObject_img = null;
		
		public static SkyNativeManager Instance {
			get { 
				return instance; 
			}
		}

		public AndroidJavaObject getJavaObject_Img ()
		{
			return this.javaObject_img;
		}
		
		public AndroidJavaObject getJavaObject ()
		{
			return this.javaObject;
		}
		
		private void Awake ()
		{
			instance = this;
			
			// Each handle is fetched in its own try block, so a failure leaves only that handle
			// null and is logged.
			try {
				javaClass_img = new AndroidJavaClass ("com.unity3d.player.UnityPlayer");
				javaObject_img = javaClass_img.GetStatic<AndroidJavaObject> ("currentActivity");
			} catch (Exception e) {
				MSDebug.Log ("AndroidJavaClass" + e);
			}
			
			try {
				javaClass = new AndroidJavaClass ("com.imysky.skyalbum.unity.Unity_Receive");
				javaObject = javaClass.CallStatic<AndroidJavaObject> ("getInstance");
			} catch (Exception e1) {
				MSDebug.Log ("AndroidJavaClass" + e1);
			}
		}

		public void Native_Call (string fun, params string[] args)
		{
			try {

				Dictionary<string,string> dic = new Dictionary<string,string>();
				
				dic.Add("fun",fun);
				
				// args are read as key/value pairs, so i advances by two; for example
				// ("a","1","b","2") gives {fun, a:1, b:2}. An odd count or a repeated key throws,
				// and the catch below only logs it.
				for(int i=0;i< args.Length;i++,i++){
					dic.Add(args[i],args[i+1]);
				}

				string json =    SkyJsonTools.Instance.SkyJsonADD(dic);

				string outcall_json = getJavaObject ().Call<string> ("Unity_CallBack", json);
				
				Native_CallBack (outcall_json);

			} catch (Exception e) {
				MSDebug.Log (e.ToString ());
			}
		}
		
		public void Native_CallJson (string fun, string dataname, string json, string x, string y)
		{
			// json is spliced in unquoted, so it must already be a JSON value; x and y become
			// strings under VectorX and VectorY.
			string jsonItem = "{\"fun\": \"" + fun + "\",\"data\":{\"" + dataname + "\":" + json + ",\"VectorX\":\"" + x + "\",\"VectorY\":\"" + y + "\"}}";
			MSDebug.Log ("mNative_CallJson:" + jsonItem);
			Debug.Log(jsonItem);
			string outcall_json = getJavaObject ().Call<string> ("Unity_CallBack", jsonItem);
			Native_CallBack (outcall_json);
		}
		
		public void Native_CallJson (string json)
		{
			// json is placed inside brackets, so it must be zero or more comma-separated JSON
			// values.
			string jsonItem = "{\"fun\":\"Scene_FlyManyPhoto\",\"data\":{\"array\":[" + json + "]}}";
			string outcall_json = getJavaObject ().Call<string> ("Unity_CallBack", jsonItem);
			Native_CallBack (outcall_json);
		}
		
		public void Native_CallBack (string s)
		{			
			// Null or empty replies carry no event and are dropped.
			if (s == null || s.Equals(string.Empty)) {
				return;
			}
			
			JsonData json = JsonMapper.ToObject(s);
			
			// Only names registered in UIEventConfig.uiEventConfig are broadcast; any other name
			// is ignored.
			if (UIEventConfig.uiEventConfig.ContainsKey ((string)json ["fun"])) {
				Messenger.Broadcast<JsonData> ((string)json ["fun"], json ["data"]);
			} else {
				return;
			}
			
		}
	
		
		public void getImage (string id, string args)
		{
			MSDebug.Log ("getImage请求加载图片");
			getJavaObject_Img ().Call ("getImage", id, args);
			MSDebug.Log ("getImage请求加载图片OK");
		}

		public void Native_GetImageCallBack (string id_type)
		{
			StartCoroutine (Native_GetImageCallBack_2 (id_type));
		}
		
		public IEnumerator Native_GetImageCallBack_2 (string id_type)
		{
		
			//等字节码完全保存到文件里再通知
			yield return new WaitForSeconds (0.1f);
		
			MSDebug.Log ("通知图片加载完成");
			
			if (id_type == string.Empty) {
				MSDebug.Log ("id_type空");
				yield break;
			}
			// id_type has the form id|args and is split at the first |; for example "12|thumb"
			// (length 8, | at index 2) yields "12" and a substring of length 8-1-2=5, "thumb".
			// Without a |, IndexOf returns -1 and Substring throws.
			string id = id_type.Substring (0, id_type.IndexOf ("|"));
			
			string args = id_type.Substring (id_type.IndexOf ("|") + 1, id_type.Length-1 - id_type.IndexOf ("|"));

			MSDebug.Log ("ImageManager.Instance.RequestImage");

			ImageManager.Instance.RequestImage (id, args);
		}

		public byte[] getImageByte (string id, string type)
		{			
			byte[] bytes = getJavaObject_Img ().Call<byte[]> ("getImageByte", id, type);
			return bytes;
		}


		public void startRotation ()
		{
			MSDebug.Log ("startRotation     start");
			try {
				javaObject.Call ("startRotation");
			} catch (Exception e) {
				MSDebug.Log ("startRotation     " +e);
			}
			
			MSDebug.Log ("startRotation     end");
		}

		public void Native_startRotationCallBack (string isok)
		{
			MSDebug.Log ("--Native_startRotationCallBack :"+isok);
			// Native status "0" means success; any other value broadcasts false.
			if (isok.Equals ("0")) {
				Messenger.Broadcast ("Native_startRotationCallBack", true);
			} else {
				Messenger.Broadcast ("Native_startRotationCallBack", false);
			}
		}

		public float[] getRotation ()
		{
			float[] result = javaObject.Call<float[]> ("getRotation");
			
			MSDebug.Log ("--getRotation :error");
			// A null array is returned as is, so callers must check for it.
			if (result == null) {
				MSDebug.LogError ("获取旋转数据失败");
				return result;
			}
			MSDebug.Log ("--getRotation :"+result[0]);
			
			return result;
		}
		

		
		public void startLoc ()
		{
			javaObject.Call ("startLoc");
		}
		
		public void Native_startLocCallBack (string isok)
		{
			if (isok.Equals ("0")) {
				Messenger.Broadcast ("Native_startLocCallBack", true);
			} else {
				Messenger.Broadcast ("Native_startLocCallBack", false);
			}
		}
		
		
		public float[] getLoc ()
		{
			float[] result = javaObject.Call<float[]> ("getLoc");
			if (result == null) {
				MSDebug.LogError ("获取旋转数据失败");
			}
			return result;
		}
		
		

		

	}
}
