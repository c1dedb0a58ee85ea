/*
 * Lazily created singleton that turns asset bundle bytes into one live GameObject at a time.
 * CreateGameObject returns the kept object when the URL repeats. Otherwise it instantiates the
 * named asset, destroys the previous object and keeps the new one.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Elvilor.Camera;
using System;

namespace Elvilor.Engine
{
public class SkyGameObjectCach
{
    private static SkyGameObjectCach m_instance;
    private List<string> m_objlist = new List<string>();
    private ArrayList nameList = new ArrayList();
    private Stack<string> stackName = new Stack<string>();
    private int catheLen = 1;
    private Dictionary<string, GameObject> m_objs = new Dictionary<string, GameObject>();
    private Dictionary<string, AssetBundle> m_bundles = new Dictionary<string, AssetBundle>();
    private SkyGameObjectCach()
    {

    }

    public static SkyGameObjectCach instance
    {
        get
        {
            if (m_instance == null)
            {
                m_instance = new SkyGameObjectCach();
            }
            return m_instance;
        }
    }

    string lastUrl;
    GameObject lastGameObject;

    public GameObject CreateGameObject(byte[] _data, string _url, string _name)
    {
        // The last object is reused only while it still exists; Unity reports a destroyed object
        // as null, which causes a fresh load.
        if (_url.Equals(lastUrl)&&lastGameObject!=null)
        {
            return lastGameObject;
        }
        AssetBundle bundle = AssetBundle.LoadFromMemory(_data);
        GameObject newGameObject = UnityEngine.Object.Instantiate(bundle.LoadAsset(_name)) as GameObject;
        // Unload(false) frees the bundle while keeping the instantiated object and the assets
        // already loaded from it.
        bundle.Unload(false);
        bundle = null;
        if (lastGameObject != null)
        {
            UnityEngine.Object.Destroy(lastGameObject);
        }
        lastGameObject = newGameObject;
        lastUrl = _url;
        return newGameObject;
    }

    public void RemoveAll()
    {
        // Destroys the objects and fully unloads the bundles held in m_objs and m_bundles.
        // lastGameObject is not held in these and is left as it is.
        foreach (var item in m_objs)
        {
            UnityEngine.Object.Destroy(item.Value);

        }
        foreach (var item in m_bundles)
        {
            item.Value.Unload(true);
        }
        m_objs.Clear();
        m_bundles.Clear();
        m_objlist.Clear();
    }
}
}
