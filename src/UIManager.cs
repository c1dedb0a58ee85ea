using UnityEngine;
using UnityEngine.UI;
using Elvilor.UI;

/// <summary>
/// The app's UI root: the main UI, the alert, the loading screen and the waiting screen, built
/// from their prefabs (Resources/UI/ui_*) under one object that lives across pages.
/// </summary>
public class UIManager : MonoBehaviour
{
    public static UIManager Instance;
    public static SAlert alert;
    public static SLoading loading;
    public static SWaitting waitting;

    public UIMain mainUI;

    // The ElviLor program's UI (GoldballManager, GiftObject, SaoGift, SaoScene and
    // SaoTrackableEventHandler reach it as UIManager.instance): the UI root g, drawn by the 2D
    // camera "Camera2D" that ElviLorManager hands to the input, with the old alert, the reminders
    // and the view stack on it.
    public static UIManager instance;
    public GameObject g;
    public Alert elviLorAlert;
    public Reminder reminder;
    public UIViewManager uiViewManager;

    public static T Create<T>() where T : UIManager
    {
        GameObject go = new GameObject(typeof(T).Name);
        DontDestroyOnLoad(go);
        return go.AddComponent<T>();
    }

    public static UIManager GetUIManager()
    {
        return Instance;
    }

    protected virtual void Awake()
    {
        Instance = this;
        mainUI = CreateUI<UIMain>("UI/ui_Main");
        alert = CreateUI<UIAlert>("UI/ui_Alert");
        loading = CreateUI<UILoading>("UI/ui_Loading");
        waitting = CreateUI<UIWaitting>("UI/ui_Waitting");
        instance = this;
        CreateElviLorUI();
    }

    private void CreateElviLorUI()
    {
        GameObject cameraObject = new GameObject("Camera2D");
        cameraObject.transform.SetParent(transform, false);
        Camera camera2D = cameraObject.AddComponent<Camera>();
        camera2D.orthographic = true;
        camera2D.clearFlags = CameraClearFlags.Depth;
        camera2D.depth = 10;

        g = new GameObject("UIRoot");
        g.transform.SetParent(transform, false);
        Canvas canvas = g.AddComponent<Canvas>();
        canvas.renderMode = RenderMode.ScreenSpaceCamera;
        canvas.worldCamera = camera2D;
        CanvasScaler scaler = g.AddComponent<CanvasScaler>();
        scaler.uiScaleMode = CanvasScaler.ScaleMode.ScaleWithScreenSize;
        scaler.referenceResolution = new Vector2(1080, 1920);
        g.AddComponent<GraphicRaycaster>();

        GameObject alertObject = Instantiate(Resources.Load("UI/Alert")) as GameObject;
        alertObject.transform.SetParent(g.transform, false);
        alertObject.SetActive(false);
        elviLorAlert = new Alert();
        elviLorAlert.SetGameObject(alertObject);
        reminder = new Reminder(g);
        uiViewManager = new UIViewManager(g);
    }

    private T CreateUI<T>(string prefab) where T : Component
    {
        GameObject go = Instantiate(Resources.Load(prefab)) as GameObject;
        go.transform.SetParent(transform, false);
        return go.AddComponent<T>();
    }
}
