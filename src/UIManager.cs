using UnityEngine;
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
    }

    private T CreateUI<T>(string prefab) where T : Component
    {
        GameObject go = Instantiate(Resources.Load(prefab)) as GameObject;
        go.transform.SetParent(transform, false);
        return go.AddComponent<T>();
    }
}
