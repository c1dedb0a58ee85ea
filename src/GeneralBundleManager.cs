/*
 * Caches loaded asset bundles by request url, so each url's bundle is taken from a WWW only once
 * and later calls return the cached one.
 */
using UnityEngine;
using System.Collections.Generic;

public class GeneralBundleManager
{

    private static Dictionary<string, AssetBundle> m_bundles = new Dictionary<string, AssetBundle>();

    public static AssetBundle LoadBundle(WWW www)
    {
        if (!m_bundles.ContainsKey(www.url))
        {
            try
            {
                m_bundles.Add(www.url, www.assetBundle);
            }
            catch (System.Exception ex)
            {
                UnityEngine.Debug.LogError(ex.ToString());
            }
        }
        return m_bundles[www.url];
    }

    public static void Clear()
    {
        foreach (var item in m_bundles)
        {
            // Unload(true) also destroys objects already loaded from each bundle.
            item.Value.Unload(true);
        }
        m_bundles.Clear();
    }
}
