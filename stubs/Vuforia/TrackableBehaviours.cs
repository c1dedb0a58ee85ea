// Stand-in for the Vuforia AR library: the trackable components — TrackableBehaviour (name,
// status, event handlers), ITrackableEventHandler, the target base classes that the project's
// src/Vuforia files derive from (MultiTarget, ObjectTarget, Word, Prop, Surface), and the image
// target component (ImageTargetAbstractBehaviour / ImageTargetBehaviour) that activated data sets use.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Vuforia
{
    /// <summary>Told when a trackable's status changes.</summary>
    public interface ITrackableEventHandler
    {
        void OnTrackableStateChanged(TrackableBehaviour.Status previousStatus, TrackableBehaviour.Status newStatus);
    }

    /// <summary>A component standing for one trackable in the scene.</summary>
    public abstract class TrackableBehaviour : MonoBehaviour
    {
        public enum Status
        {
            NOT_FOUND = -1,
            UNKNOWN = 0,
            UNDEFINED = 1,
            DETECTED = 2,
            TRACKED = 3,
            EXTENDED_TRACKED = 4,
            NO_POSE = 5,
            LIMITED = 6
        }

        string m_Name = "";
        Trackable m_Trackable;
        Status m_Status = Status.UNKNOWN;
        readonly List<ITrackableEventHandler> m_Handlers = new List<ITrackableEventHandler>();

        public string TrackableName { get { return m_Name; } }
        public Trackable Trackable { get { return m_Trackable; } }
        public Status CurrentStatus { get { return m_Status; } }

        public void RegisterTrackableEventHandler(ITrackableEventHandler trackableEventHandler)
        {
            if (trackableEventHandler == null || m_Handlers.Contains(trackableEventHandler)) return;
            m_Handlers.Add(trackableEventHandler);
        }

        public bool UnregisterTrackableEventHandler(ITrackableEventHandler trackableEventHandler)
        {
            return m_Handlers.Remove(trackableEventHandler);
        }

        internal void Bind(Trackable trackable)
        {
            m_Trackable = trackable;
            m_Name = trackable.Name;
            m_Status = Status.UNKNOWN;
        }

        /// <summary>Sets the status and tells every registered handler (previous, new).</summary>
        internal void ChangeStatus(Status newStatus)
        {
            Status previous = m_Status;
            m_Status = newStatus;
            foreach (var h in m_Handlers.ToArray())
            {
                // A handler that is a destroyed component is skipped, as Unity would not call into it.
                var asObject = h as UnityEngine.Object;
                if ((object)asObject != null && asObject == null) continue;
                VuforiaDevice.SafeCall(() => h.OnTrackableStateChanged(previous, newStatus));
            }
        }

        internal static bool IsFoundStatus(Status s)
        {
            return s == Status.DETECTED || s == Status.TRACKED || s == Status.EXTENDED_TRACKED || s == Status.LIMITED;
        }
    }

    /// <summary>A trackable that comes from a data set.</summary>
    public abstract class DataSetTrackableBehaviour : TrackableBehaviour
    {
    }

    public abstract class ImageTargetAbstractBehaviour : DataSetTrackableBehaviour
    {
    }

    /// <summary>The image-target component (made by ActivateDataSet and by cloud reco's EnableTracking).</summary>
    public class ImageTargetBehaviour : ImageTargetAbstractBehaviour
    {
    }

    public abstract class MultiTargetAbstractBehaviour : DataSetTrackableBehaviour
    {
    }

    public abstract class ObjectTargetAbstractBehaviour : DataSetTrackableBehaviour
    {
    }

    public abstract class WordAbstractBehaviour : TrackableBehaviour
    {
    }

    public abstract class SmartTerrainTrackableBehaviour : TrackableBehaviour
    {
    }

    public abstract class PropAbstractBehaviour : SmartTerrainTrackableBehaviour
    {
    }

    public abstract class SurfaceAbstractBehaviour : SmartTerrainTrackableBehaviour
    {
    }
}
