/*
 * Obtains a position once, from Unity's location service in StartGPS or from a native result
 * relayed by the Messenger event "Native_startLocCallBack", and hands it to the callback set by
 * init. The callback's first argument is true on failure, with an empty Vector3Double, and false
 * on success, with latitude, longitude and altitude in x, y and z.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

namespace EvteTia
{

	public class Vector3Double
	{
		public float x;
		public float y;
		public float z;

		public Vector3Double()
		{

		}

		public Vector3Double(float x,float y,float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}
	}
		
	public class SkyLocaController : MonoBehaviour
	{
		public const int	WAIT_FOR_SECONDS	= 100;
		public const int 	WAIT_TIME_OUT		= 40;

		private GPSCallback callBackFun;

		/// <summary>
		/// Static, so every instance shares it; it stays null until StartGPS stores a reading.
		/// </summary>
		private static Vector3Double lastData = null;

		private void Awake ()
		{
			Messenger.AddListener<bool> ("Native_startLocCallBack", Native_startLocCallBack);
		}
		
		private void OnDestroy ()
		{
			Messenger.RemoveListener<bool> ("Native_startLocCallBack", Native_startLocCallBack);
		}

		public void init (GPSCallback fun)
		{
			callBackFun = fun;
			StartCoroutine (StartGPS ());
		}

		
		public Vector3 GPStoXYZ (Vector3 gps)
		{
			return new Vector3();
		}
		
		public Vector3 XYZtoGPS (Vector3 point)
		{
			return new Vector3();
		}
		
		public Vector3Double GPStoXYZ (Vector3Double gps)
		{
			return new Vector3Double();
		}
		
		public Vector3Double XYZtoGPS (Vector3Double point)
		{
			return new Vector3Double();
		}

		public static Vector3Double getLastData ()
		{
			return lastData;
		}

		public void startOK ()
		{

		}

		private void Native_startLocCallBack (bool isOk)
		{
			if (isOk == true) {
				// Each getLoc call goes to the native side again; elements 0, 1 and 2 fill x, y
				// and z.
				callBackFun(false, new Vector3Double (SkyNativeManager.Instance.getLoc ()[0], SkyNativeManager.Instance.getLoc ()[1], SkyNativeManager.Instance.getLoc ()[2]));
			} else {
				callBackFun(true, new Vector3Double ());
			}
		}

		IEnumerator StartGPS ()
		{
			if (!Input.location.isEnabledByUser) {
				Debug.LogError ("#0001 GPS off");
				
				lastData = new Vector3Double (39.9123f, 116.4346f, 0);
				callBackFun(false, lastData);

				yield break;
			}
		
			// Asks for 1 m desired accuracy and a 1 m update distance, then polls once a second
			// for up to WAIT_TIME_OUT (40) seconds while the service is still initializing.
			Input.location.Start(1, 1);
	
			int maxWait = WAIT_TIME_OUT;
			while (Input.location.status == LocationServiceStatus.Initializing && maxWait > 0) {
				yield return new WaitForSeconds (1);
				maxWait--;
			}
	
			if (maxWait < 1) {
				Debug.LogError ("#0002 Init GPS service time out");
				callBackFun(true, new Vector3Double ());
				yield break;
			}
			
			if (Input.location.status == LocationServiceStatus.Failed) {
				Debug.LogError ("#0003 Unable to determine device location");
				callBackFun(true, new Vector3Double ());
				yield break;
			}
			else{
				lastData = new Vector3Double(Input.location.lastData.latitude,Input.location.lastData.longitude,Input.location.lastData.altitude);
				callBackFun(false, lastData);
			}                
			
			// Only keeps the coroutine alive for WAIT_FOR_SECONDS (100) seconds; nothing follows,
			// so no later readings are sent.
			yield return new WaitForSeconds (WAIT_FOR_SECONDS);
		}
	}
}
