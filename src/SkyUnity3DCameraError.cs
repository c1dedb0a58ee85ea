using UnityEngine;

/// <summary>
/// Told by SkyUnity3DCamera when the device has no camera to show.
/// </summary>
public class SkyUnity3DCameraError
{
	/// <summary>
	/// Reports that the webcam background could not be made.
	/// </summary>
	public virtual void createError()
	{
		MSDebug.LogError("SkyUnity3DCamera: no camera");
	}
}
