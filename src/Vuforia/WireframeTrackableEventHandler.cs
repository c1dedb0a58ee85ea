/*
 * Shows or hides a tracked object's children as Vuforia tracking changes. Start registers this
 * handler with the TrackableBehaviour on the same GameObject, and that behaviour then calls
 * OnTrackableStateChanged. A DETECTED or TRACKED status enables the renderers, colliders and
 * WireframeBehaviour components under this object, and any other status disables them.
 */
using UnityEngine;
using UnityEngine.Events;
using Vuforia;

namespace Vuforia
{
	public class WireframeTrackableEventHandler : MonoBehaviour,
												   ITrackableEventHandler
	{
		#region PRIVATE_MEMBER_VARIABLES
		
		/// <summary>
		/// Found in Start on the same GameObject; stays null when none is attached.
		/// </summary>
		private TrackableBehaviour mTrackableBehaviour;
		
		
		#endregion // PRIVATE_MEMBER_VARIABLES
		
		
		
		#region UNITY_MONOBEHAVIOUR_METHODS
		
		void Start()
		{
			mTrackableBehaviour = GetComponent<TrackableBehaviour>();
			// Without a TrackableBehaviour the handler is never registered, so these child
			// components keep whatever state they already have.
			if (mTrackableBehaviour)
			{
				mTrackableBehaviour.RegisterTrackableEventHandler(this);
			}
		}

		#endregion // UNITY_MONOBEHAVIOUR_METHODS
		
		
		#region PUBLIC_METHODS

		/// <summary>
		/// Called by the 'TrackableBehaviour' to notify its event handlers about
		/// a tracking state change
		/// </summary>
		/// <param name="previousStatus">Tracking status of the TrackableBehaviour _before_ the state change</param>
		/// <param name="newStatus">Tracking status of the TrackableBehaviour _after_ the state change</param>
		public void OnTrackableStateChanged(
										TrackableBehaviour.Status previousStatus,
										TrackableBehaviour.Status newStatus)
		{
			if (newStatus == TrackableBehaviour.Status.DETECTED || 
				newStatus == TrackableBehaviour.Status.TRACKED)
			{
                OnTrackingFound();
			}
			else
			{
                OnTrackingLost();
			}
		}
		
		#endregion // PUBLIC_METHODS
		
		
		
		
		#region PRIVATE_METHODS
		
		
		private void OnTrackingFound()
		{
			// Passing true includes inactive children, so components on inactive child objects are
			// switched as well.
			Renderer[] rendererComponents = GetComponentsInChildren<Renderer>(true);
			Collider[] colliderComponents = GetComponentsInChildren<Collider>(true);
			
			var wireframeBehaviourComponents = GetComponentsInChildren<WireframeBehaviour>(true);

			// Enable rendering:
			foreach (Renderer component in rendererComponents)
			{
				component.enabled = true;
			}
			
			// Enable colliders:
			foreach (Collider component in colliderComponents)
			{
				component.enabled = true;
			}
			
			// Enable WireFrameBehaviour:
			foreach (WireframeBehaviour component in wireframeBehaviourComponents)
			{
				component.enabled = true;
			}

            Debug.Log("Trackable " + mTrackableBehaviour.TrackableName + " found");
		}
		
		
		private void OnTrackingLost()
		{
			// Mirrors OnTrackingFound, switching the same three sets of components off.
			Renderer[] rendererComponents = GetComponentsInChildren<Renderer>(true);
			Collider[] colliderComponents = GetComponentsInChildren<Collider>(true);

			var wireframeBehaviourComponents = GetComponentsInChildren<WireframeBehaviour>(true);

			// Disable rendering:
			foreach (Renderer component in rendererComponents)
			{
				component.enabled = false;
			}
			
			// Disable colliders:
			foreach (Collider component in colliderComponents)
			{
				component.enabled = false;
			}

			// Disable WireframeBehaviour:
			foreach (WireframeBehaviour component in wireframeBehaviourComponents)
			{
				component.enabled = false;
			}

            Debug.Log("Trackable " + mTrackableBehaviour.TrackableName + " lost");
		}
		
		#endregion // PRIVATE_METHODS
	}
}
