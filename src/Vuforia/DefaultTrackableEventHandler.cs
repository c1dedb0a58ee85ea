using UnityEngine;

namespace Vuforia
{
	/// <summary>
	/// On its GameObject's trackable being found, enables the renderers and colliders below it and sends
	/// the GameObject the message "TargetFound"; on loss, disables them and sends "TargetLost"
	/// (no receiver needed). The messages are how the project's scanning component on the same object
	/// (SScanning.TargetFound/TargetLost) learns of it.
	/// </summary>
	public class DefaultTrackableEventHandler : MonoBehaviour,
												ITrackableEventHandler
	{
		#region PRIVATE_MEMBER_VARIABLES

		protected TrackableBehaviour mTrackableBehaviour;

		#endregion // PRIVATE_MEMBER_VARIABLES



		#region UNITY_MONOBEHAVIOUR_METHODS

		// Registers as soon as the TrackableBehaviour is there (added with AddComponent on a target
		// object it is), else in Start.
		protected virtual void Awake()
		{
			Hook();
		}

		protected virtual void Start()
		{
			Hook();
		}

		protected virtual void OnDestroy()
		{
			if (mTrackableBehaviour)
			{
				mTrackableBehaviour.UnregisterTrackableEventHandler(this);
			}
		}

		#endregion // UNITY_MONOBEHAVIOUR_METHODS



		#region PUBLIC_METHODS

		public void OnTrackableStateChanged(
										TrackableBehaviour.Status previousStatus,
										TrackableBehaviour.Status newStatus)
		{
			if (newStatus == TrackableBehaviour.Status.DETECTED ||
				newStatus == TrackableBehaviour.Status.TRACKED ||
				newStatus == TrackableBehaviour.Status.EXTENDED_TRACKED)
			{
				OnTrackingFound();
			}
			else if (previousStatus == TrackableBehaviour.Status.TRACKED ||
					 previousStatus == TrackableBehaviour.Status.DETECTED ||
					 previousStatus == TrackableBehaviour.Status.EXTENDED_TRACKED)
			{
				OnTrackingLost();
			}
			else
			{
				// Never found before: keep the content hidden, tell nobody.
				SetContentEnabled(false);
			}
		}

		#endregion // PUBLIC_METHODS



		#region PRIVATE_METHODS

		void Hook()
		{
			if (mTrackableBehaviour)
			{
				return;
			}
			mTrackableBehaviour = GetComponent<TrackableBehaviour>();
			if (mTrackableBehaviour)
			{
				mTrackableBehaviour.RegisterTrackableEventHandler(this);
			}
		}

		protected virtual void OnTrackingFound()
		{
			SetContentEnabled(true);
			Debug.Log("Trackable " + mTrackableBehaviour.TrackableName + " found");
			SendMessage("TargetFound", SendMessageOptions.DontRequireReceiver);
		}

		protected virtual void OnTrackingLost()
		{
			SetContentEnabled(false);
			Debug.Log("Trackable " + mTrackableBehaviour.TrackableName + " lost");
			SendMessage("TargetLost", SendMessageOptions.DontRequireReceiver);
		}

		void SetContentEnabled(bool on)
		{
			foreach (Renderer component in GetComponentsInChildren<Renderer>(true))
			{
				component.enabled = on;
			}
			foreach (Collider component in GetComponentsInChildren<Collider>(true))
			{
				component.enabled = on;
			}
		}

		#endregion // PRIVATE_METHODS
	}
}
