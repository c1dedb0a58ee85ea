using UnityEngine;

namespace Elvilor.Engine
{
    /// <summary>
    /// Looks up the named parts of a prefab; a path may name a grandchild as "a/b".
    /// </summary>
    public static class PrefabHelper
    {
        public static GameObject GetChild(GameObject go, string path)
        {
            Transform child = go.transform.Find(path);
            return child == null ? null : child.gameObject;
        }

        public static T GetComponent<T>(GameObject go, string path) where T : Component
        {
            GameObject child = GetChild(go, path);
            return child == null ? null : child.GetComponent<T>();
        }

        public static T GetComponent<T>(GameObject go) where T : Component
        {
            return go == null ? null : go.GetComponent<T>();
        }

        /// <summary>
        /// Null when the part exists and has a T; otherwise what is wrong with the prefab.
        /// </summary>
        public static string TestPrefabName<T>(GameObject go, string path) where T : Component
        {
            GameObject child = GetChild(go, path);
            if (child == null)
                return go.name + " has no part " + path;
            if (child.GetComponent<T>() == null)
                return go.name + "/" + path + " has no " + typeof(T).Name;
            return null;
        }
    }
}
