/*
 * Drives Vuforia image recognition from datasets loaded to local storage, as described by JSON.
 * ParseScanning stores the item group and starts a LocalRecoDataSetLoader. When every download has
 * finished, OnAllDatasetsDownloadCompleted starts OnTrackerObtained. That coroutine waits for the
 * ObjectTracker that InitObjectTracker obtains after Vuforia initializes, swaps in the downloaded
 * datasets, and binds each JSON item to the trackable of the same name through SScanningFactory.
 * StartTrack and StopTrack then switch the tracker on and off, and ShutDown tears down datasets
 * and trackable behaviours.
 */
using UnityEngine;
using UnityEngine.Events;
using System.Collections;
using System.Collections.Generic;

using Elvilor.Engine;
using LitJson;

using Vuforia;

namespace Elvilor.Camera
{
    public class SScanningManagerVuforiaLocal : SScanningManagerBase, IScanningManager
    {
        ObjectTracker m_ObjectTracker;
        StateManager m_StateManager;

        LocalRecoDataSetLoader m_DatasetLoader;
        JsonData m_jdItemGrp;
        
        public SScanningManagerVuforiaLocal()
        {
        }

        void Awake()
        {
            // InitObjectTracker runs only once Vuforia has initialized, which can happen before or
            // after the dataset downloads finish.
            VuforiaARController.Instance.RegisterVuforiaInitializedCallback(InitObjectTracker);
            s_Singleton = this;
        }
        
        void Start()
        {
            s_Singleton = this;
            
            m_StateManager = TrackerManager.Instance.GetStateManager();
        }

        void InitObjectTracker()
        {
            if (m_ObjectTracker != null) {
                return;
            }
            
            m_ObjectTracker = TrackerManager.Instance.GetTracker<ObjectTracker>();
            
            if (m_ObjectTracker != null) {
                // The tracker is held stopped from the start. Tracking begins only through
                // StartTrack, or in OnTrackerObtained when it was already active.
                m_ObjectTracker.Stop();
            }
        }

        override public void ShutDown()
        {
            if (m_ObjectTracker != null) {
                m_ObjectTracker.Stop();
                // Datasets are destroyed here without their trackables; the loop below removes the
                // trackable behaviours through the state manager.
                m_ObjectTracker.DestroyAllDataSets(false);
            }
            
            // Start may not have run when ShutDown is called, so the state manager is fetched here
            // if needed.
            if (m_StateManager == null) {
                m_StateManager = TrackerManager.Instance.GetStateManager();
            }
            
            if (m_StateManager != null) {
                IEnumerable<TrackableBehaviour> trackableBehaviours = m_StateManager.GetTrackableBehaviours();
                if (trackableBehaviours != null) {
                    foreach (TrackableBehaviour tb in trackableBehaviours) {
                        m_StateManager.DestroyTrackableBehavioursForTrackable(tb.Trackable, true);
                    }
                }
            }
        }
        
        public override GameObject GetScanningRootGameObject ()
        {
            return null;
        }

        public override void ParseScanning(JsonData js)
        {
            // Without an item group m_jdItemGrp stays null, so the coroutine still loads datasets
            // but binds no items.
            if (js.Contains("item")) {
                m_jdItemGrp = js["item"];
            }
            else {
                m_jdItemGrp = null;
            }
            
            if (js.Contains("dataset")) {
                // Constructing the loader queues the downloads at once. Without a dataset key, any
                // earlier loader is kept.
                m_DatasetLoader = new LocalRecoDataSetLoader(
                    js["dataset"], 
                    OnAllDatasetsDownloadCompleted);
            }
        }

        IEnumerator OnTrackerObtained()
        {
            // Downloads can finish before Vuforia has initialized, so this waits frame by frame
            // until InitObjectTracker has set the tracker. If it never does, the coroutine keeps
            // waiting.
            while (m_ObjectTracker == null) {
                yield return new WaitForEndOfFrame();
            }

            Debug.LogWarning("ObjectTracker exist.");

            if (m_DatasetLoader != null) {
                // The running state is saved so it can be restored afterwards, because datasets
                // are swapped only while the tracker is stopped.
                bool bActive = m_ObjectTracker.IsActive;
                m_ObjectTracker.Stop();
                
                // Clears all previously loaded datasets with their trackables, so repeated loads
                // do not pile up.
                m_ObjectTracker.DestroyAllDataSets(true);

                string[] astrPathXML = m_DatasetLoader.GetXMLFilenames();
                if (astrPathXML != null) {
                    foreach (string strXMLFilename in astrPathXML) {
                        if (string.IsNullOrEmpty(strXMLFilename)) {
                            continue;
                        }
                        LoadDataset(m_ObjectTracker, strXMLFilename, VuforiaUnity.StorageType.STORAGE_ABSOLUTE);
                    }
                }

                if (bActive) {
                    m_ObjectTracker.Start();
                }
                
                if (m_jdItemGrp != null && m_StateManager != null) {
                    IEnumerable<TrackableBehaviour> itbSet = m_StateManager.GetTrackableBehaviours();
                    if (itbSet != null) {
                        // Each JSON item is matched by name against the trackables of the loaded
                        // datasets. Items without a name are skipped, and the first match wins.
                        for (int i = 0; i < m_jdItemGrp.Count; ++i) {
                            JsonData jdItem = m_jdItemGrp[i];
                            
                            string strName = jdItem.Contains("name")? (string)jdItem["name"] : null;
                            if (strName == null) {
                                continue;
                            }
                            
                            string type = jdItem.Contains("type")? (string)jdItem["type"]: null;
                            
                            bool bFound = false;
                            foreach (TrackableBehaviour tb in itbSet) {
                                if (tb.TrackableName == strName) {
                                    GameObject go = tb.gameObject;
                                    
                                    // The GameObject takes the trackable name, so IDManager
                                    // registers it under the same name as the JSON item.
                                    go.name = tb.TrackableName;
                                    IDManager.Add(go.name, go);
                                    
                                    go.AddComponent<TurnOffBehaviour>();
                                    go.AddComponent<DefaultTrackableEventHandler>();
    
                                    // type is null when the item has none, and the factory
                                    // receives it as is.
                                    SScanning scanning = SScanningFactory.CreateInstance(type, jdItem, go);
                                    scanning.AddListener_OnEndLoad (new UnityAction(EndLoad));
                                    scanning.AddListener_OnStartLoad (new UnityAction(StartLoad));
                                    scanning.AddListener_OnProgress (new ResLoaderProgress(Progress));
                                    
                                    if (m_listScanning == null) {
                                        m_listScanning = new List<SScanning>();
                                    }
                                    m_listScanning.Add(scanning);
                                    
                                    bFound = true;
                                    break;
                                }    
                            }
                            
                            if (!bFound) {
                                Debug.LogWarning("Unmatched reco target: " + strName);
                            }
                        }
                    }
                }
            }
        }

        private void OnAllDatasetsDownloadCompleted()
        {
            if (m_DatasetLoader == null) {
                return;
            }
            
            StartCoroutine(OnTrackerObtained());
        }

        /// <summary>
        /// Logs and returns false when the file is missing or fails to load. A dataset that loads
        /// is activated on the tracker straight away.
        /// </summary>
        bool LoadDataset(ObjectTracker objecttracker, string strPath, VuforiaUnity.StorageType eStorageType)
        {
            if (!DataSet.Exists(strPath, eStorageType)) {
                Debug.LogError("Data set '" + strPath + "' does not exist.");
                return false;
            }
            
            DataSet dataset = objecttracker.CreateDataSet();
            
            if (dataset.Load(strPath, eStorageType)) {
                objecttracker.ActivateDataSet(dataset);
                return true;
            }

            Debug.LogError("Failed to load dataset!");
            return false;
        }
        
        override public void AddLibrary(string name, SScanningSuccessCallback callback)
        {
        }

        override public void DeleteLibrary(string name, SScanningSuccessCallback callback)
        {
        }
        
        override public void SelectLibrary(string name, SScanningSuccessCallback callback)
        {
        }

        override public void AddImage(string url, SScanningAddImageSuccessCallback callback)
        {
        }
        
        override public void DeleteImage(string key, SScanningSuccessCallback callback)
        {
        }
        
        override public void StartTrack()
        {
            Debug.Log("SScanningManagerVuforia::StartTrack()");
            if (m_ObjectTracker != null) {
                m_ObjectTracker.Start();
            }
        }
        
        override public void StopTrack()
        {
            Debug.Log("SScanningManagerVuforia::StopTrack()");
            if (m_ObjectTracker != null) {
                m_ObjectTracker.Stop();
            }
            
            // Stopping also tells the current item its target is lost and drops the reference to
            // it.
            if (m_currentItem != null) {
                m_currentItem.TargetLost();
                m_currentItem = null;
            }
        }

        override public void StartQRCode (){}
        override public void StopQRCode (){}
    }
}
