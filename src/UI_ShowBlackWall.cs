/*
 * Shows a black-wall overlay for about one second. Awake instantiates the UI/ShowBlackWall prefab
 * under the main UI and hides it, show makes it visible and notes the time, and Update hides it
 * again once a second has passed.
 */
using UnityEngine;


public class UI_ShowBlackWall: MonoBehaviour
{
    /// <summary>
    /// Set in Awake.
    /// </summary>
    static UI_ShowBlackWall instance;
    private bool isShow = false;
    private float oldTime = 0;

    GameObject g;
    public static UI_ShowBlackWall Instance
    {
        get
        {
            return instance;
        }
    }

    public void show()
    {
        isShow = true;
        g.SetActive(true);
        oldTime = Time.time;
    }

    void Awake()
    {
        instance = this;
        // UIManager.Instance and its mainUI must already exist, because the new object is parented
        // there at once.
        g = (GameObject)GameObject.Instantiate(Resources.Load("UI/ShowBlackWall"));
        g.transform.SetParent(UIManager.Instance.mainUI.gameObject.transform);
        g.SetActive(false);
    }

    void Update()
    {
        // Calling show again while the wall is visible restarts the one-second timer.
        if (isShow && (Time.time - oldTime) >= 1)
        {
            isShow = false;
            g.SetActive(false);
        }
    }
}
