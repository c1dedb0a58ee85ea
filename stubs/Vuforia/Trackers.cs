// Stand-in for the Vuforia AR library: trackers and data sets — TrackerManager, Tracker,
// ObjectTracker, DataSet (loads the image-target names from a data set .xml), Trackable,
// ImageTarget and StateManager. Activating a data set makes one GameObject with an
// ImageTargetBehaviour per target; the host then reports targets through VuforiaDevice.
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Linq;
using UnityEngine;

namespace Vuforia
{
    /// <summary>Something that can be tracked: a name and an id.</summary>
    public interface Trackable
    {
        string Name { get; }
    }

    /// <summary>A flat image target of a data set.</summary>
    public interface ImageTarget : Trackable
    {
    }

    /// <summary>The stand-in's image target (from a data set .xml or a cloud result).</summary>
    internal sealed class DeviceTrackable : ImageTarget
    {
        public string Name { get; private set; }
        public int ID { get; private set; }
        /// <summary>The data set it belongs to; null for a cloud-reco target.</summary>
        public DataSet DataSet { get; private set; }
        public string MetaData { get; private set; }

        public DeviceTrackable(string name, DataSet dataSet, string metaData = null)
        {
            Name = name;
            ID = VuforiaDevice.NextTrackableId();
            DataSet = dataSet;
            MetaData = metaData;
        }
    }

    public abstract class Tracker
    {
        public bool IsActive { get; protected set; }
        public abstract bool Start();
        public abstract void Stop();
    }

    /// <summary>Tracks the image targets of its active data sets.</summary>
    public class ObjectTracker : Tracker
    {
        readonly List<DataSet> m_DataSets = new List<DataSet>();
        TargetFinder m_TargetFinder;

        internal ObjectTracker() { }

        public override bool Start()
        {
            IsActive = true;
            return true;
        }

        public override void Stop()
        {
            IsActive = false;
        }

        /// <summary>The cloud-recognition finder that goes with this tracker.</summary>
        public TargetFinder TargetFinder { get { return m_TargetFinder ?? (m_TargetFinder = new TargetFinder()); } }

        public DataSet CreateDataSet()
        {
            var ds = new DataSet();
            m_DataSets.Add(ds);
            return ds;
        }

        /// <summary>Destroys a data set (deactivating it first); with destroyGameObject its targets' GameObjects go too.</summary>
        public bool DestroyDataSet(DataSet dataSet, bool destroyGameObject)
        {
            if (dataSet == null || !m_DataSets.Contains(dataSet)) return false;
            if (dataSet.IsActive) DeactivateDataSet(dataSet);
            dataSet.DestroyAllTrackables(destroyGameObject);
            m_DataSets.Remove(dataSet);
            return true;
        }

        /// <summary>Activates a loaded data set: its targets get their GameObjects (made once, kept on later activations).</summary>
        public bool ActivateDataSet(DataSet dataSet)
        {
            if (dataSet == null || !m_DataSets.Contains(dataSet))
            {
                Debug.LogError("ActivateDataSet: the data set does not belong to this tracker");
                return false;
            }
            if (!dataSet.IsLoaded)
            {
                Debug.LogError("ActivateDataSet: the data set is not loaded");
                return false;
            }
            if (dataSet.IsActive) return true;
            dataSet.IsActive = true;
            dataSet.CreateBehaviours();
            return true;
        }

        /// <summary>Deactivates a data set: its targets that were found are reported lost.</summary>
        public bool DeactivateDataSet(DataSet dataSet)
        {
            if (dataSet == null || !dataSet.IsActive) return false;
            dataSet.IsActive = false;
            foreach (var t in dataSet.Targets)
                foreach (var tb in VuforiaDevice.BehavioursFor(t))
                    if (TrackableBehaviour.IsFoundStatus(tb.CurrentStatus)) tb.ChangeStatus(TrackableBehaviour.Status.NOT_FOUND);
            return true;
        }

        public void DestroyAllDataSets(bool destroyGameObject)
        {
            foreach (var ds in m_DataSets.ToArray()) DestroyDataSet(ds, destroyGameObject);
        }
    }

    /// <summary>A data set: a list of image targets read from its .xml file.</summary>
    public class DataSet
    {
        readonly List<DeviceTrackable> m_Targets = new List<DeviceTrackable>();
        bool m_BehavioursMade;

        internal DataSet() { }

        /// <summary>The .xml path it was loaded from.</summary>
        public string Path { get; private set; }
        public VuforiaUnity.StorageType FileStorageType { get; private set; }
        internal bool IsLoaded { get; private set; }
        internal bool IsActive { get; set; }
        internal List<DeviceTrackable> Targets { get { return m_Targets; } }

        /// <summary>Whether the data set file exists.</summary>
        public static bool Exists(string path, VuforiaUnity.StorageType storageType)
        {
            string full = ResolvePath(path, storageType);
            return full != null && File.Exists(full);
        }

        /// <summary>
        /// Reads the data set's .xml: each &lt;ImageTarget name="..."&gt; element is one target.
        /// False when the file is missing or not readable xml, or the set was loaded already.
        /// </summary>
        public bool Load(string path, VuforiaUnity.StorageType storageType)
        {
            if (IsLoaded)
            {
                Debug.LogError("DataSet.Load: already loaded from " + Path);
                return false;
            }
            string full = ResolvePath(path, storageType);
            if (full == null || !File.Exists(full)) return false;
            XDocument doc;
            try { doc = XDocument.Load(full); }
            catch (Exception e)
            {
                Debug.LogError("DataSet.Load: cannot read " + full + ": " + e.Message);
                return false;
            }
            foreach (var el in doc.Descendants())
            {
                if (el.Name.LocalName != "ImageTarget") continue;
                var name = (string)el.Attribute("name");
                if (string.IsNullOrEmpty(name)) continue;
                m_Targets.Add(new DeviceTrackable(name, this));
            }
            Path = path;
            FileStorageType = storageType;
            IsLoaded = true;
            return true;
        }

        /// <summary>Drops every target; with destroyGameObject their GameObjects are destroyed, else only their behaviours leave the device.</summary>
        public void DestroyAllTrackables(bool destroyGameObject)
        {
            foreach (var t in m_Targets)
                foreach (var tb in VuforiaDevice.BehavioursFor(t))
                {
                    if (destroyGameObject)
                    {
                        VuforiaDevice.Forget(tb);
                        UnityEngine.Object.Destroy(tb.gameObject);
                    }
                }
            m_Targets.Clear();
            m_BehavioursMade = false;
        }

        internal void CreateBehaviours()
        {
            if (m_BehavioursMade) return;
            m_BehavioursMade = true;
            foreach (var t in m_Targets) VuforiaDevice.CreateTargetObject(t, null);
        }

        static string ResolvePath(string path, VuforiaUnity.StorageType storageType)
        {
            if (string.IsNullOrEmpty(path)) return null;
            switch (storageType)
            {
                case VuforiaUnity.StorageType.STORAGE_APPRESOURCE:
                    return System.IO.Path.Combine(Application.streamingAssetsPath, path);
                case VuforiaUnity.StorageType.STORAGE_APP:
                    return System.IO.Path.Combine(Application.persistentDataPath, path);
                default:
                    return path;
            }
        }
    }

    /// <summary>Hands out the trackers (one ObjectTracker) and the StateManager.</summary>
    public class TrackerManager
    {
        static TrackerManager s_Instance;
        public static TrackerManager Instance { get { return s_Instance ?? (s_Instance = new TrackerManager()); } }

        ObjectTracker m_ObjectTracker = new ObjectTracker();
        readonly StateManager m_StateManager = new StateManager();

        TrackerManager() { }

        /// <summary>The tracker of that type; only ObjectTracker exists (others answer null).</summary>
        public T GetTracker<T>() where T : Tracker
        {
            return m_ObjectTracker as T;
        }

        public StateManager GetStateManager() { return m_StateManager; }
    }

    /// <summary>The trackable behaviours that exist and their states.</summary>
    public class StateManager
    {
        internal StateManager() { }

        /// <summary>Every trackable behaviour made by the device (data-set targets, cloud targets).</summary>
        public IEnumerable<TrackableBehaviour> GetTrackableBehaviours()
        {
            return VuforiaDevice.LiveTrackables();
        }

        /// <summary>Removes the behaviours of a trackable; with destroyGameObjects their GameObjects, else the components.</summary>
        public void DestroyTrackableBehavioursForTrackable(Trackable trackable, bool destroyGameObjects = true)
        {
            foreach (var tb in VuforiaDevice.BehavioursFor(trackable))
            {
                VuforiaDevice.Forget(tb);
                if (destroyGameObjects) UnityEngine.Object.Destroy(tb.gameObject);
                else UnityEngine.Object.Destroy(tb);
            }
        }
    }
}
