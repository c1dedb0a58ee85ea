using UnityEngine;
using LitJson;

namespace Elvilor.Camera
{
    /// <summary>
    /// Builds the scanning of a page item on its target's game object: the item's "type" picks the
    /// variant ("Lua", "LuaLocal", "LuaGeneric", "LuaVideo", "LuaVideoLocal"; none means "Lua"),
    /// the item configures it, and its scanning events are handed to the current manager.
    /// </summary>
    public static class SScanningFactory
    {
        public static SScanning CreateInstance(string type, JsonData item, GameObject go)
        {
            SScanning scanning;
            switch (type)
            {
                case "LuaLocal":
                    scanning = go.AddComponent<SScanningVuforiaLuaLocal>();
                    break;
                case "LuaGeneric":
                    scanning = go.AddComponent<SScanningVuforiaLuaGeneric>();
                    break;
                case "LuaVideo":
                    scanning = go.AddComponent<SScanningVuforiaLuaVideo>();
                    break;
                case "LuaVideoLocal":
                    scanning = go.AddComponent<SScanningVuforiaLuaVideoLocal>();
                    break;
                default:
                    if (!string.IsNullOrEmpty(type) && type != "Lua")
                        Debug.LogWarning("Unknown scanning type '" + type + "', using Lua.");
                    scanning = go.AddComponent<SScanningVuforiaLua>();
                    break;
            }

            scanning.ParsingJson(item);
            scanning.Initialize();

            SScanningManagerBase manager = SScanningManagerBase.instance;
            if (manager != null)
            {
                scanning.AddListener_OnStartScanning(manager.StartScanning);
                scanning.AddListener_OnEndScanning(manager.EndScanning);
            }
            return scanning;
        }
    }
}
