using System.Collections.Generic;
using UnityEngine;
using Vuforia;

/// <summary>
/// The ElviLor program's AR camera (ElviLorManager.cameraManager): the environment camera made
/// from the "ARCamera" prefab, its settings, and the cloud recognition of the scan mode. Each
/// target the cloud recognises is tracked on an object of its own named after it, whose
/// SaoTrackableEventHandler hands it to SaoScene.
/// </summary>
public class CameraManager : ICloudRecoEventHandler
{
    public CameraSettings cameraSettings;

    private GameObject m_arCamera;
    private CloudRecoBehaviour m_cloudReco;
    private ObjectTracker m_objectTracker;
    private Dictionary<string, GameObject> m_targets = new Dictionary<string, GameObject>();

    /// <summary>
    /// Starts Vuforia (if it is not running) and makes the AR camera, under ElviLorManager's rig.
    /// </summary>
    public Camera CreateCamera()
    {
        VuforiaRuntime.Instance.InitVuforia();
        m_arCamera = (GameObject)Object.Instantiate(Resources.Load("ARCamera"));
        m_arCamera.name = "ARCamera";
        if (ElviLorManager.instance != null)
        {
            m_arCamera.transform.SetParent(ElviLorManager.instance.transform, false);
        }
        cameraSettings = m_arCamera.AddComponent<CameraSettings>();
        return m_arCamera.GetComponent<Camera>();
    }

    public void DestroyCamera()
    {
        if (m_arCamera != null)
        {
            Object.Destroy(m_arCamera);
        }
        m_arCamera = null;
        cameraSettings = null;
    }

    /// <summary>
    /// Turns the cloud recognition on; the first time, it is made from the "CloudRecognition"
    /// prefab (which holds the recognition's keys).
    /// </summary>
    public void StartCloudReco()
    {
        if (m_cloudReco == null)
        {
            GameObject go = (GameObject)Object.Instantiate(Resources.Load("CloudRecognition"));
            go.name = "CloudRecognition";
            m_cloudReco = go.GetComponent<CloudRecoBehaviour>();
            m_cloudReco.RegisterEventHandler(this);
        }
        m_cloudReco.CloudRecoEnabled = true;
        Debug.Log("Cloud recognition on");
    }

    public void StopCloudReco()
    {
        if (m_cloudReco != null)
        {
            m_cloudReco.CloudRecoEnabled = false;
            Debug.Log("Cloud recognition off");
        }
    }

    public void OnInitialized()
    {
        // Cloud results are tracked by the object tracker.
        m_objectTracker = TrackerManager.Instance.GetTracker<ObjectTracker>();
        if (m_objectTracker != null && !m_objectTracker.IsActive)
        {
            m_objectTracker.Start();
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
    /// A target seen before is tracked again on its own object.
    /// </summary>
    public void OnNewSearchResult(TargetFinder.TargetSearchResult targetSearchResult)
    {
        string name = targetSearchResult.TargetName;
        Debug.Log("Cloud recognition found " + name);
        if (m_objectTracker == null)
        {
            m_objectTracker = TrackerManager.Instance.GetTracker<ObjectTracker>();
        }
        GameObject target;
        if (!m_targets.TryGetValue(name, out target) || target == null)
        {
            target = new GameObject(name);
            target.AddComponent<SaoTrackableEventHandler>();
            m_targets[name] = target;
        }
        m_objectTracker.TargetFinder.EnableTracking(targetSearchResult, target);
    }
}
