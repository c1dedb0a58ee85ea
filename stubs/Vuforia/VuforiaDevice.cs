// Stand-in for the Vuforia AR library's device side (camera + image-target tracking): the
// host-facing controls of the stand-in. The host (or a test) hands the camera a frame and reports
// image targets found or lost by name; the Vuforia classes in this folder read that state.
// Call these from the engine loop's thread: found/lost reports run the project's handlers.
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

namespace Vuforia
{
    /// <summary>What the host does in place of a real camera and tracker.</summary>
    public static class VuforiaDevice
    {
        static readonly object s_FrameLock = new object();
        static Color32[] s_Frame;          // bottom-up rows, as Texture2D.GetPixels32 gives them
        static int s_FrameWidth, s_FrameHeight, s_FrameVersion;

        // Trackable behaviours the device created (data-set targets, cloud results), in creation order.
        static readonly List<TrackableBehaviour> s_Trackables = new List<TrackableBehaviour>();
        static int s_NextTrackableId = 1;

        // ---------------- camera frame ----------------

        /// <summary>
        /// Reads an image file (PNG or JPEG, decoded by Texture2D.LoadImage) and keeps its pixels as
        /// the current camera frame. False when the file is missing or cannot be decoded.
        /// </summary>
        public static bool SetCameraFrame(string imageFilePath)
        {
            if (string.IsNullOrEmpty(imageFilePath) || !File.Exists(imageFilePath))
            {
                Debug.LogWarning("VuforiaDevice: camera frame file not found: " + imageFilePath);
                return false;
            }
            var tex = new Texture2D(2, 2);
            if (!tex.LoadImage(File.ReadAllBytes(imageFilePath)))
            {
                Debug.LogWarning("VuforiaDevice: cannot decode camera frame " + imageFilePath);
                return false;
            }
            SetCameraFrame(tex.GetPixels32(), tex.width, tex.height);
            return true;
        }

        /// <summary>
        /// Keeps the given pixels as the current camera frame. Rows are bottom-up (Unity's order, as
        /// Texture2D.GetPixels32 returns them); the pixels are copied.
        /// </summary>
        public static void SetCameraFrame(Color32[] pixels, int width, int height)
        {
            if (pixels == null) throw new ArgumentNullException(nameof(pixels));
            if (width <= 0 || height <= 0 || pixels.Length < width * height)
                throw new ArgumentException("camera frame needs width*height pixels");
            var copy = new Color32[width * height];
            Array.Copy(pixels, copy, copy.Length);
            lock (s_FrameLock)
            {
                s_Frame = copy;
                s_FrameWidth = width;
                s_FrameHeight = height;
                s_FrameVersion++;
            }
        }

        /// <summary>Removes the camera frame: GetCameraImage answers null again.</summary>
        public static void ClearCameraFrame()
        {
            lock (s_FrameLock)
            {
                s_Frame = null;
                s_FrameWidth = s_FrameHeight = 0;
                s_FrameVersion++;
            }
        }

        internal static bool TryGetFrame(out Color32[] pixels, out int width, out int height, out int version)
        {
            lock (s_FrameLock)
            {
                pixels = s_Frame; width = s_FrameWidth; height = s_FrameHeight; version = s_FrameVersion;
                return s_Frame != null;
            }
        }

        // ---------------- image targets ----------------

        /// <summary>
        /// Reports the image target(s) of this name found (TRACKED) or lost (NOT_FOUND). Each one whose
        /// status changes calls its registered ITrackableEventHandlers with (previous, new).
        /// A target is found only while its data set is active (or it came from cloud reco) and the
        /// ObjectTracker runs. Returns true when at least one target changed status.
        /// </summary>
        public static bool ReportTarget(string targetName, bool found)
        {
            return ReportTarget(targetName, found ? TrackableBehaviour.Status.TRACKED : TrackableBehaviour.Status.NOT_FOUND);
        }

        /// <summary>As ReportTarget(name, bool), with any status (DETECTED, EXTENDED_TRACKED, NO_POSE...).</summary>
        public static bool ReportTarget(string targetName, TrackableBehaviour.Status status)
        {
            bool isFound = TrackableBehaviour.IsFoundStatus(status);
            bool any = false, matched = false;
            foreach (var tb in LiveTrackables())
            {
                if (tb.TrackableName != targetName) continue;
                matched = true;
                if (isFound && !CanBeTracked(tb)) continue;
                if (tb.CurrentStatus == status) continue;
                tb.ChangeStatus(status);
                any = true;
            }
            if (!matched)
                Debug.LogWarning("VuforiaDevice: no image target named '" + targetName + "' (load and activate its data set first)");
            else if (!any && isFound && !AnyTrackable(targetName))
                Debug.LogWarning("VuforiaDevice: target '" + targetName + "' not tracked: its data set is not active or the ObjectTracker is stopped");
            return any;
        }

        /// <summary>
        /// A cloud-recognition answer: every ICloudRecoEventHandler registered on a CloudRecoBehaviour
        /// whose recognition runs gets OnNewSearchResult. Returns true when one was called.
        /// </summary>
        public static bool ReportCloudResult(string targetName, string metadata)
        {
            return CloudRecoAbstractBehaviour.DeliverResult(targetName, metadata);
        }

        // ---------------- internals ----------------

        static bool AnyTrackable(string name)
        {
            foreach (var tb in LiveTrackables())
                if (tb.TrackableName == name && CanBeTracked(tb)) return true;
            return false;
        }

        static bool CanBeTracked(TrackableBehaviour tb)
        {
            var tracker = TrackerManager.Instance.GetTracker<ObjectTracker>();
            if (tracker == null || !tracker.IsActive) return false;
            var target = tb.Trackable as DeviceTrackable;
            if (target == null) return false;
            return target.DataSet == null ? true : target.DataSet.IsActive;
        }

        internal static int NextTrackableId() { return s_NextTrackableId++; }

        /// <summary>Creates the GameObject with an ImageTargetBehaviour for one target.</summary>
        internal static ImageTargetBehaviour CreateTargetObject(DeviceTrackable target, GameObject onto)
        {
            GameObject go = onto != null ? onto : new GameObject(target.Name);
            var itb = go.GetComponent<ImageTargetBehaviour>();
            if (itb == null) itb = go.AddComponent<ImageTargetBehaviour>();
            itb.Bind(target);
            if (!s_Trackables.Contains(itb)) s_Trackables.Add(itb);
            return itb;
        }

        internal static void Forget(TrackableBehaviour tb) { s_Trackables.Remove(tb); }

        /// <summary>Device-made trackable behaviours still alive (destroyed ones are dropped).</summary>
        internal static List<TrackableBehaviour> LiveTrackables()
        {
            s_Trackables.RemoveAll(tb => tb == null);
            return new List<TrackableBehaviour>(s_Trackables);
        }

        internal static List<TrackableBehaviour> BehavioursFor(Trackable trackable)
        {
            var list = new List<TrackableBehaviour>();
            foreach (var tb in LiveTrackables()) if (ReferenceEquals(tb.Trackable, trackable)) list.Add(tb);
            return list;
        }

        /// <summary>Calls a callback as Unity would: an exception is logged, the caller goes on.</summary>
        internal static void SafeCall(Action action)
        {
            try { action(); }
            catch (Exception e) { Debug.LogException(e); }
        }
    }
}
