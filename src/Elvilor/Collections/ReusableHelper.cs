using System.Collections.Generic;
using UnityEngine;

namespace Elvilor.Collections
{
    /// <summary>
    /// Keeps the folders where pooled objects wait while they are not in use: children of one
    /// hidden root that lives across pages, named by a path such as "ui\\console".
    /// </summary>
    public static class ReusableHelper
    {
        private const string ROOT_NAME = "[Suspended]";

        private static Dictionary<string, Transform> s_dirs = new Dictionary<string, Transform>();
        private static GameObject s_root;

        /// <summary>
        /// The folder for path, made on first use; '\\' and '/' both split the path.
        /// </summary>
        public static Transform GetSuspendedDir(string path)
        {
            Transform dir;
            if (s_dirs.TryGetValue(path, out dir) && dir != null)
            {
                return dir;
            }
            dir = GetRoot();
            foreach (string name in path.Split('\\', '/'))
            {
                if (string.IsNullOrEmpty(name))
                {
                    continue;
                }
                Transform child = dir.Find(name);
                if (child == null)
                {
                    child = new GameObject(name).transform;
                    child.SetParent(dir, false);
                }
                dir = child;
            }
            s_dirs[path] = dir;
            return dir;
        }

        private static Transform GetRoot()
        {
            if (s_root == null)
            {
                s_root = new GameObject(ROOT_NAME);
                // Inactive, so nothing parked below it is drawn or updated.
                s_root.SetActive(false);
                Object.DontDestroyOnLoad(s_root);
            }
            return s_root.transform;
        }
    }
}
