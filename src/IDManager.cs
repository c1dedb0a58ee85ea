/*
 * Keeps a global map from string ids to scene objects. Adding an existing id replaces its object,
 * looking up an unknown id returns null, and OnDestory empties the map.
 */
using UnityEngine;
using System.Collections.Generic;

public class IDManager
{

    private static Dictionary<string, GameObject> m_items = new Dictionary<string, GameObject>();

    public static void Add(string id, GameObject node)
    {
        if (m_items.ContainsKey(id))
        {
            m_items[id] = node;
        }
        else
        {
            m_items.Add(id, node);
        }
    }

    public static GameObject GetObj(string id)
    {
        if (m_items.ContainsKey(id))
        {
            return m_items[id];
        }
        return null;
    }

    public static void OnDestory()
    {
        m_items.Clear();
    }

}
