using UnityEngine;

namespace EvteTia
{
	/// <summary>
	/// Answer of SkyLocaController.init: error is true when no position could be had (the point is
	/// then all zero); otherwise point holds latitude, longitude and altitude in x, y and z.
	/// </summary>
	public delegate void GPSCallback(bool error, Vector3Double point);
}
