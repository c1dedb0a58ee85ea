using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using Elvilor.Engine;
using LitJson;
using Vuforia;
using XLua;

namespace Elvilor.Camera
{
    /// <summary>
    /// Base of the image-target managers. The manager of the current page is the singleton; it
    /// holds the page's scannings, the one now showing, whether targets may be recognised at all,
    /// and passes the scannings' loading and scanning events on to its own listeners (Lua's
    /// loadstart/loadend/loadprogress).
    /// </summary>
    [LuaCallCSharp]
    public abstract class SScanningManagerBase : MonoBehaviour
    {
        protected static SScanningManagerBase s_Singleton = null;

        protected List<SScanning> m_listScanning = null;
        protected SScanning m_currentItem = null;

        protected bool m_bScanningActivity = true;

        protected string m_strLibrary = null;
        protected string m_strVuforiaAppLicenseKey = string.Empty;
        protected string m_strCloudRecoClientAccessKey = string.Empty;
        protected string m_strCloudRecoClientSecretKey = string.Empty;

        private SScanningCallback m_evtStartScanning = null;
        private SScanningCallback m_evtEndScanning = null;
        private UnityAction m_evtStartLoading = null;
        private UnityAction m_evtEndLoading = null;
        private ResLoaderProgress m_evtLoadProgress = null;

        public static SScanningManagerBase instance
        {
            get { return s_Singleton; }
        }

        public static SScanningManagerBase GetSScanningManager()
        {
            return s_Singleton;
        }

        //! @Property	: the name of the library (data set) in use
        public string library
        {
            get { return m_strLibrary; }
            set { m_strLibrary = value; }
        }

        //! @Property	: the Vuforia licence key, handed to the AR camera's Vuforia component
        public string vuforia_app_license_key
        {
            set
            {
                m_strVuforiaAppLicenseKey = value;
                if (VuforiaBehaviour.Instance != null)
                    VuforiaBehaviour.Instance.SetAppLicenseKey(value);
            }
        }

        public string cloud_reco_client_access_key
        {
            set { m_strCloudRecoClientAccessKey = value; }
        }

        public string cloud_reco_client_sercet_key
        {
            set { m_strCloudRecoClientSecretKey = value; }
        }

        public virtual void ShutDown() { }
        public virtual GameObject GetScanningRootGameObject() { return null; }
        public virtual void ParseScanning(JsonData js) { }

        public virtual void AddLibrary(string name, SScanningSuccessCallback callback) { }
        public virtual void DeleteLibrary(string name, SScanningSuccessCallback callback) { }
        public virtual void SelectLibrary(string name, SScanningSuccessCallback callback) { }
        public virtual void AddImage(string url, SScanningAddImageSuccessCallback callback) { }
        public virtual void DeleteImage(string key, SScanningSuccessCallback callback) { }

        public virtual void StartTrack() { }
        public virtual void StopTrack() { }
        public virtual void StartQRCode() { }
        public virtual void StopQRCode() { }

        //! @Method	: the scanning whose content shows now (null when none)
        public SScanning GetCurrentScanning()
        {
            return m_currentItem;
        }

        //! @Method	: whether found targets are acted on
        public bool GetScanningActivity()
        {
            return m_bScanningActivity;
        }

        public void SetScanningEnable(bool bEnabled)
        {
            m_bScanningActivity = bEnabled;
        }

        public void AddListener_StartScanning(SScanningCallback callback) { m_evtStartScanning += callback; }
        public void RemoveListener_StartScanning(SScanningCallback callback) { m_evtStartScanning -= callback; }

        public void AddListener_EndScanning(SScanningCallback callback) { m_evtEndScanning += callback; }
        public void RemoveListener_EndScanning(SScanningCallback callback) { m_evtEndScanning -= callback; }

        public void AddListener_StartLoading(UnityAction callback) { m_evtStartLoading += callback; }
        public void RemoveListener_StartLoading(UnityAction callback) { m_evtStartLoading -= callback; }

        public void AddListener_EndLoading(UnityAction callback) { m_evtEndLoading += callback; }
        public void RemoveListener_EndLoading(UnityAction callback) { m_evtEndLoading -= callback; }

        public void AddListener_OnLoadProgress(ResLoaderProgress callback) { m_evtLoadProgress += callback; }
        public void RemoveListener_OnLoadProgress(ResLoaderProgress callback) { m_evtLoadProgress -= callback; }

        //! @Handler	: a scanning started loading its content
        protected void StartLoad()
        {
            if (m_evtStartLoading != null)
                m_evtStartLoading();
        }

        //! @Handler	: a scanning's content is loaded
        protected void EndLoad()
        {
            if (m_evtEndLoading != null)
                m_evtEndLoading();
        }

        protected void Progress(float fProgress)
        {
            if (m_evtLoadProgress != null)
                m_evtLoadProgress(fProgress);
        }

        //! @Handler	: a scanning shows its content; it becomes the current one
        internal void StartScanning(SScanning scanning)
        {
            m_currentItem = scanning;
            if (m_evtStartScanning != null)
                m_evtStartScanning(scanning);
        }

        //! @Handler	: a scanning hid its content
        internal void EndScanning(SScanning scanning)
        {
            if (m_currentItem == scanning)
                m_currentItem = null;
            if (m_evtEndScanning != null)
                m_evtEndScanning(scanning);
        }
    }
}
