using UnityEngine;
using UnityEngine.Events;
using System.Collections.Generic;

using Elvilor.Engine;
using LitJson;

using Vuforia;

namespace Elvilor.Camera
{
    /// <summary>
    /// Image-target manager on Vuforia's cloud recognition ("use_cloud"): a CloudRecoBehaviour
    /// with the page's client keys searches the camera picture, and each new result is tracked on
    /// an object of its own that gets the scanning of the page item with the target's name.
    /// </summary>
    public class SScanningManagerVuforiaCloud : SScanningManagerBase, IScanningManager, ICloudRecoEventHandler
    {
        CloudRecoBehaviour m_CloudRecoBehaviour;
        ObjectTracker m_ObjectTracker;

        JsonData m_jdItemGrp;

        void Awake()
        {
            s_Singleton = this;
        }

        public override void ParseScanning(JsonData js)
        {
            m_jdItemGrp = js.Contains("item") ? js["item"] : null;

            // The keys were set before the parse; recognition starts once Vuforia runs.
            m_CloudRecoBehaviour = gameObject.AddComponent<CloudRecoBehaviour>();
            m_CloudRecoBehaviour.AccessKey = m_strCloudRecoClientAccessKey;
            m_CloudRecoBehaviour.SecretKey = m_strCloudRecoClientSecretKey;
            m_CloudRecoBehaviour.RegisterEventHandler(this);
        }

        public void OnInitialized()
        {
            // Cloud results are tracked by the object tracker, which an earlier page may have
            // stopped.
            m_ObjectTracker = TrackerManager.Instance.GetTracker<ObjectTracker>();
            if (m_ObjectTracker != null && !m_ObjectTracker.IsActive) {
                m_ObjectTracker.Start();
            }
        }

        public void OnInitError(TargetFinder.InitState initError)
        {
            Debug.LogError("Cloud recognition init error: " + initError);
        }

        public void OnUpdateError(TargetFinder.UpdateState updateError)
        {
            Debug.LogError("Cloud recognition update error: " + updateError);
        }

        public void OnStateChanged(bool scanning)
        {
        }

        /// <summary>
        /// A result for a target that already has its scanning is ignored; a name that no item
        /// names gets a warning and no scanning.
        /// </summary>
        public void OnNewSearchResult(TargetFinder.TargetSearchResult targetSearchResult)
        {
            string strName = targetSearchResult.TargetName;
            if (m_listScanning != null && m_listScanning.Exists(s => s != null && s.gameObject.name == strName)) {
                return;
            }

            JsonData jdItem = null;
            for (int i = 0; m_jdItemGrp != null && i < m_jdItemGrp.Count; ++i) {
                if (m_jdItemGrp[i].Contains("name") && (string)m_jdItemGrp[i]["name"] == strName) {
                    jdItem = m_jdItemGrp[i];
                    break;
                }
            }
            if (jdItem == null) {
                Debug.LogWarning("Unmatched cloud reco target: " + strName);
                return;
            }

            if (m_ObjectTracker == null) {
                m_ObjectTracker = TrackerManager.Instance.GetTracker<ObjectTracker>();
            }
            ImageTargetAbstractBehaviour itb = m_ObjectTracker.TargetFinder.EnableTracking(targetSearchResult, strName);
            GameObject go = itb.gameObject;
            IDManager.Add(go.name, go);

            go.AddComponent<TurnOffBehaviour>();
            go.AddComponent<DefaultTrackableEventHandler>();

            string type = jdItem.Contains("type") ? (string)jdItem["type"] : null;
            SScanning scanning = SScanningFactory.CreateInstance(type, jdItem, go);
            scanning.AddListener_OnEndLoad(new UnityAction(EndLoad));
            scanning.AddListener_OnStartLoad(new UnityAction(StartLoad));
            scanning.AddListener_OnProgress(new ResLoaderProgress(Progress));

            if (m_listScanning == null) {
                m_listScanning = new List<SScanning>();
            }
            m_listScanning.Add(scanning);
        }

        override public void ShutDown()
        {
            if (m_CloudRecoBehaviour != null) {
                m_CloudRecoBehaviour.CloudRecoEnabled = false;
            }
            if (m_ObjectTracker != null) {
                m_ObjectTracker.TargetFinder.ClearTrackables(true);
            }
            m_listScanning = null;
            m_currentItem = null;
        }

        override public void StartTrack()
        {
            if (m_ObjectTracker != null) {
                m_ObjectTracker.Start();
            }
            if (m_CloudRecoBehaviour != null) {
                m_CloudRecoBehaviour.CloudRecoEnabled = true;
            }
        }

        override public void StopTrack()
        {
            if (m_CloudRecoBehaviour != null) {
                m_CloudRecoBehaviour.CloudRecoEnabled = false;
            }

            // The current target is reported lost, so its content does not stay active after
            // tracking stops.
            if (m_currentItem != null) {
                m_currentItem.TargetLost();
                m_currentItem = null;
            }
        }
    }
}
