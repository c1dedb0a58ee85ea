using System.Collections.Generic;
using LitJson;

namespace EvteTia
{
	/// <summary>
	/// JSON for the native calls: SkyJsonADD writes the pairs as one JSON object, e.g. {"fun":"f","a":"1"}.
	/// </summary>
	public class SkyJsonTools
	{
		private static SkyJsonTools instance;

		public static SkyJsonTools Instance {
			get {
				if (instance == null) {
					instance = new SkyJsonTools ();
				}
				return instance;
			}
		}

		public string SkyJsonADD (Dictionary<string,string> dic)
		{
			return JsonMapper.ToJson (dic);
		}
	}
}
