/*
 * Listens to a Vuforia image target and forwards finds and losses to SaoScene, but only while
 * SaoScene.isShow is set. A find while curState is NO_FOUND shows the shared shibie marker, stops
 * cloud recognition and calls SaoOK, or first asks the user to log in. SaoScene.ShowGift later
 * sets SHOW. A loss resets curState, hides the marker, restarts cloud recognition and calls
 * SaoLost.
 */
using UnityEngine;

namespace Vuforia
{
	public class SaoTrackableEventHandler : MonoBehaviour,
	ITrackableEventHandler
	{
		private TrackableBehaviour mTrackableBehaviour;

		public enum State {NO_FOUND, FOUND, LOADING, SHOW};
		public State curState = State.NO_FOUND;

		void Start()
		{
			mTrackableBehaviour = GetComponent<TrackableBehaviour>();
			if (mTrackableBehaviour)
			{
				mTrackableBehaviour.RegisterTrackableEventHandler(this);
			}
		}

		public void OnTrackableStateChanged(
			TrackableBehaviour.Status previousStatus,
			TrackableBehaviour.Status newStatus)
		{
			// Any other status counts as lost.
			if (newStatus == TrackableBehaviour.Status.DETECTED ||
				newStatus == TrackableBehaviour.Status.TRACKED ||
				newStatus == TrackableBehaviour.Status.EXTENDED_TRACKED)
			{
				OnTrackingFound();
			}
			else
			{
				OnTrackingLost();
			}
		}

		private void OnTrackingFound()
		{
			if(!SaoScene.isShow)
			{
				return;
			}

			Debug.Log("Trackable " + mTrackableBehaviour.TrackableName + " found");

			if(curState == State.NO_FOUND)
			{
				ShowShibie(true);
				ElviLorManager.instance.cameraManager.StopCloudReco();
				if(!SaoScene.instance.isDebug)
				{
					// Outside debug mode, Sao_First stays 0 until a gift request succeeds; until
					// then the login alert's button is what calls SaoOK.
					if(PlayerPrefs.GetInt("Sao_First") == 0)
					{
						Alert();
						return;
					}
				}

				SaoScene.instance.SaoOK(mTrackableBehaviour.TrackableName, this);
			}
		}

		private void OnTrackingLost()
		{
			if(!SaoScene.isShow)
			{
				return;
			}

			Debug.Log("Trackable " + mTrackableBehaviour.TrackableName + " lost");
			AlertClose();
			curState = State.NO_FOUND;
			ShowShibie(false);
			ElviLorManager.instance.cameraManager.StartCloudReco();

			SaoScene.instance.SaoLost(mTrackableBehaviour.TrackableName, this);
		}

		public void Alert()
		{
			UIManager.instance.elviLorAlert.ShowAlert("发现宝物，登录后可开宝！", delegate() {
				SaoScene.instance.SaoOK (mTrackableBehaviour.TrackableName, this);
			}, "登录");
		}

		public void AlertClose()
		{
			if(UIManager.instance != null && UIManager.instance.elviLorAlert != null)
			{
				UIManager.instance.elviLorAlert.CloseAll ();
			}
		}

		public void ShowShibie(bool isShow)
		{
			if(SaoScene.shibie != null)
			{
				if(isShow)
				{
					SaoScene.shibie.SetActive(true);
					// The single shibie object is re-parented to whichever target found it, at a
					// fifth of its scale.
					SaoScene.shibie.transform.parent = this.gameObject.transform;
					SaoScene.shibie.transform.localPosition = Vector3.zero;
					SaoScene.shibie.transform.localRotation = Quaternion.identity;
					SaoScene.shibie.transform.localScale = Vector3.one * 0.2f;
				}
				else
				{
					SaoScene.shibie.SetActive(false);
				}
			}
		}
	}
}
