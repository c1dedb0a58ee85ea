using System;
using UnityEngine;
using UnityEngine.Events;
using Elvilor.Engine;
using LitJson;
using XLua;

namespace Elvilor.Camera
{
    /// <summary>
    /// One image target's AR content, on the target's game object. SScanningFactory creates the
    /// variant an item's "type" names, then calls ParsingJson and Initialize. Found and lost reach
    /// it through TargetFound/TargetLost (sent by the target's DefaultTrackableEventHandler) or
    /// through the variant's own tracker handler; load and scanning events go to its listeners.
    /// </summary>
    [LuaCallCSharp(GenFlag.No)]
    public abstract class SScanning : MonoBehaviour
    {
        private string m_strKey = null;

        private Action<SScanning> m_evtTargetFound = null;
        private Action<SScanning> m_evtTargetLost = null;

        protected UnityAction m_evtOnStartLoad = null;
        protected UnityAction m_evtOnEndLoad = null;
        protected ResLoaderProgress m_evtOnProgress = null;
        protected SScanningCallback m_evtOnStartScanning = null;
        protected SScanningCallback m_evtOnEndScanning = null;

        //! @Property	: the item's name, which is also the target's name
        public string key
        {
            get { return m_strKey; }
            set { m_strKey = value; }
        }

        public abstract void Initialize();
        public abstract void ParsingJson(JsonData jd);
        public abstract void Show(bool bEnabled);

        public virtual string GetVerifySetID()
        {
            return null;
        }

        public void AddListener_TargetFound(Action<SScanning> callback) { m_evtTargetFound += callback; }
        public void RemoveListener_TargetFound(Action<SScanning> callback) { m_evtTargetFound -= callback; }

        //! @Event	: the target came into view
        public void TargetFound()
        {
            if (m_evtTargetFound != null)
                m_evtTargetFound(this);
        }

        public void AddListener_TargetLost(Action<SScanning> callback) { m_evtTargetLost += callback; }
        public void RemoveListener_TargetLost(Action<SScanning> callback) { m_evtTargetLost -= callback; }

        //! @Event	: the target left the view
        public void TargetLost()
        {
            if (m_evtTargetLost != null)
                m_evtTargetLost(this);
        }

        public void AddListener_OnStartScanning(SScanningCallback callback) { m_evtOnStartScanning += callback; }
        public void RemoveListener_OnStartScanning(SScanningCallback callback) { m_evtOnStartScanning -= callback; }

        public void AddListener_OnEndScanning(SScanningCallback callback) { m_evtOnEndScanning += callback; }
        public void RemoveListener_OnEndScanning(SScanningCallback callback) { m_evtOnEndScanning -= callback; }

        public void AddListener_OnStartLoad(UnityAction callback) { m_evtOnStartLoad += callback; }
        public void RemoveListener_OnStartLoad(UnityAction callback) { m_evtOnStartLoad -= callback; }

        public void AddListener_OnEndLoad(UnityAction callback) { m_evtOnEndLoad += callback; }
        public void RemoveListener_OnEndLoad(UnityAction callback) { m_evtOnEndLoad -= callback; }

        public void AddListener_OnProgress(ResLoaderProgress callback) { m_evtOnProgress += callback; }
        public void RemoveListener_OnProgress(ResLoaderProgress callback) { m_evtOnProgress -= callback; }
    }
}
