using UnityEngine;

namespace EvteTia
{
	/// <summary>
	/// Rotates this transform to follow the gyroscope. The rotation is taken relative to the
	/// heading and attitude captured when the gyro is attached.
	/// </summary>
	public class SkyGyroController : MonoBehaviour
	{

		/// <summary>
		/// This is the Slerp fraction per frame. Each Update closes 20% of the remaining angle, so
		/// 0.8^3 ≈ 51% of an error is left after three frames. A value of 1 would follow the raw
		/// gyro.
		/// </summary>
		private const float lowPassFilterFactor = 0.2f;
		
		// Whether the gyro is enabled
		private bool gyroEnabled = true;
	
		
		
		// Constants that define the different orientations
		private readonly Quaternion baseIdentity = Quaternion.Euler (90, 0, 0);
		private readonly Quaternion landscapeRight = Quaternion.Euler (0, 0, 90);
		private readonly Quaternion landscapeLeft = Quaternion.Euler (0, 0, -90);
		private readonly Quaternion upsideDown = Quaternion.Euler (0, 0, 180);
		
		// Our base quaternion which is calibrated to 
		// the user's natural resting position, with 
		// the phone turned towards them.
		private Quaternion cameraBase = Quaternion.identity;
		
		// A calibration Quaternion that captures the 
		// operating-user's natural resting position of the phone.
		private Quaternion calibration = Quaternion.identity;
		
		// The Quaternion that represents the device's
		// current orientation
		private Quaternion baseOrientation = Quaternion.Euler (90, 0, 0);
		
		// A rotational fix that switches the base orientation based 
		// on whether the phone is being held in portrait mode
		// or being held landscape left or right.
		private Quaternion baseOrientationRotationFix = Quaternion.identity;
		
		// A reference rotation that helps native the diffrence 
		// between our base rotation and the base orientation
		// of the phone.
		private Quaternion referanceRotation = Quaternion.identity;
		
		// Debug flag
		private bool debug = true;
		
		protected void Start ()
		{
			// The gyro is on before the calibration reads its attitude.
			Input.gyro.enabled = true;

			AttachGyro ();
		}

		private void onDistory ()
		{
		}
		
		
		protected void Update ()
		{

			if (gyroEnabled) {
				// The target is cameraBase * converted(referanceRotation * attitude) * fix. The
				// step is per frame, so the smoothing speed depends on frame rate.
				transform.rotation = Quaternion.Slerp (transform.rotation, cameraBase * (ConvertRotation (referanceRotation * Input.gyro.attitude) * GetRotFix ()), lowPassFilterFactor);
				Debug.Log ("transform.rotation==========="+transform.rotation);
			}
		}
		
		void AttachGyro ()
		{

			gyroEnabled = true;
			// Order matters here. Calibration reads baseOrientationRotationFix, and the reference
			// rotation inverts both baseOrientation and calibration, so it must come last.
			ResetBaseOrientation ();
			UpdateCalibration (true);
			UpdateCameraBaseRotation (true);
			RecalculateReferenceRotation ();
		}
		
		void DetachGyro ()
		{
			gyroEnabled = false;
		}

		public void EnableGyro (bool b)
		{
			if (b)
				AttachGyro ();
			else
				DetachGyro ();
		}
		
	
		
		// Update the gyro calibration.
		///应该调用一次
		void UpdateCalibration (bool onlyHorizontal)
		{
			if (onlyHorizontal) {
				// Dropping z keeps only the heading part of the device's backward axis.
				var fw = (Input.gyro.attitude) * (- Vector3.forward);
				fw.z = 0; 
				// An axis along z projects to zero, which has no direction, so identity is used
				// instead.
				if (fw == Vector3.zero) {
					calibration = Quaternion.identity;
				} else {
					calibration = (Quaternion.FromToRotation (baseOrientationRotationFix * Vector3.up, fw));
				}
			} else {
				calibration = Input.gyro.attitude;
			}
		}
		
		// Update the camera base rotation.
		void UpdateCameraBaseRotation (bool onlyHorizontal)
		{
			if (onlyHorizontal) {
				// Keeps only the horizontal heading. Looking straight up or down gives zero and
				// falls back to identity.
				var fw = transform.forward;///z轴方向
				fw.y = 0; 
				if (fw == Vector3.zero) {
					cameraBase = Quaternion.identity;
				} else {
					cameraBase = (Quaternion.FromToRotation (Vector3.forward, fw));
				}
			} else {
				cameraBase = transform.rotation;
			}
		}
		
	
		
		// Converts right to left-handed.
		private static Quaternion ConvertRotation (Quaternion q)
		{
			// Negating z and w equals negating x and y, since q and -q are the same rotation.
			return new Quaternion (q.x, q.y, - q.z, - q.w);	
		}
		
		private Quaternion GetRotFix ()
		{
			// Returns identity for every orientation, so baseOrientation always equals
			// baseIdentity.
			return Quaternion.identity;
		}
		
		// Called when the base orientation is reset.
		void ResetBaseOrientation ()
		{
			baseOrientationRotationFix = GetRotFix ();
			baseOrientation = baseOrientationRotationFix * baseIdentity;
		}
		
		
		
		// Called when the reference rotation needs to be recalculated.
		void RecalculateReferenceRotation ()
		{
			// With full calibration (calibration = attitude), referanceRotation * attitude at
			// attach time reduces to Inverse(baseOrientation).
			referanceRotation = Quaternion.Inverse (baseOrientation) * Quaternion.Inverse (calibration);
		}	

		
	}
	
}
