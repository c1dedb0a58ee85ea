using System;
using UnityEngine;

namespace Elvilor.Camera
{
    /// <summary>
    /// The model part of a target: the asset bundle to load on the first find, the object made
    /// from it, its placement, and whether it is showing or loading.
    /// </summary>
    public class SScanningComponentModel
    {
        public Key_AssetBundle m_AssetBundle = null;
        public GameObject m_gameObjChild = null;

        public bool m_bIsShow = false;
        public bool m_bIsLoading = false;

        public Action m_evtStartLoad = null;
        public Action m_evtEndLoad = null;

        public string m_strBundle = null;
        public string m_strItemName = null;

        public Vector3 m_vScale = Vector3.one;
        public Vector3 m_vPosOffset = Vector3.zero;
    }
}
