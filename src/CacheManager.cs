using System.IO;
using UnityEngine;

/// <summary>
/// Prepares the local cache (LocalCache) that ResourceManager keeps the server's bundles in.
/// </summary>
public class CacheManager : MonoBehaviour
{
    void Awake()
    {
        if (!Directory.Exists(LocalCache.instance.LOCAL_RES_PATH))
        {
            Directory.CreateDirectory(LocalCache.instance.LOCAL_RES_PATH);
        }
    }
}
