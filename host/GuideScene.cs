// What the Sky scene holds for its guide (set in Unity's inspector): the guide canvas "Canvas" with
// its panels and their buttons (each with UIBehaviour, which registers it with UiManager as parent
// name + name, where OptionsUiComponent looks it up), each panel's Animator and its controller, the
// panels' owners (GuideMessaging, OptionsUiComponent), and the NPC: ElvetManager with its Animation,
// the parts it shows one at a time ("Left", "Right", "Tongue") and its loading sign, ElvetMessaging,
// and the "jingling" model that Distributemessages shows when the guide is switched on.
using UnityEngine;

public static class GuideScene
{
    /// <summary>The guide's panels under "Canvas".</summary>
    static readonly string[] Panels = { "ignore", "Gyro", "Startdialogue", "Search", "Search01", "Back", "Timeout", "Erect", "Erect01",
        "Right", "Left", "Find", "Gather", "Shate", "Photo", "Take", "Wait", "Say", "PhotoOK", "Back01" };
    /// <summary>The panels' buttons, as panel/button.</summary>
    static readonly string[] Buttons = { "Gyro/Button", "Startdialogue/Button", "Timeout/Button", "Find/Button", "Gather/Button",
        "Shate/Button", "Photo/Button", "Say/Button", "Say/DialogButton01", "Say/DialogButton02", "Say/DialogButton03", "PhotoOK/Button" };

    /// <summary>
    /// Builds the guide among the started Sky objects: it needs SkySceneManager, the message
    /// centre (the panels register with its UiManager when they wake) and the guide switch
    /// (Distributemessages), which must not have had its first frame yet.
    /// </summary>
    public static void Hold()
    {
        if (SkySceneManager.Instance == null || UiManager.Instance == null || Distributemessages.Instance == null)
            return;
        GameObject canvas = new GameObject("Canvas");
        canvas.AddComponent<RectTransform>();
        foreach (string name in Panels)
            UI(name, canvas.transform).AddComponent<Animator>().gameObject.AddComponent<PanelAnimatorController>();
        canvas.transform.Find("ignore").gameObject.AddComponent<UnityEngine.UI.Button>();
        foreach (string path in Buttons)
            UI(path.Split('/')[1], canvas.transform.Find(path.Split('/')[0])).AddComponent<UnityEngine.UI.Button>();
        // The "Wait" bubble's arrows, one pointing at each place of the NPC.
        for (int i = 1; i <= 5; i++)
            new GameObject("Dialogarrow" + i).AddComponent<RectTransform>().SetParent(canvas.transform.Find("Wait"), false);
        SkySceneManager.Instance.GuideCanvas = canvas;
        new GameObject("Guide").AddComponent<GuideMessaging>().gameObject.AddComponent<OptionsUiComponent>();

        GameObject elvet = new GameObject("Elvet");
        elvet.SetActive(false);
        elvet.AddComponent<Animation>();
        ElvetManager npc = elvet.AddComponent<ElvetManager>();
        npc.gameobject = new[] { new GameObject("Left"), new GameObject("Right"), new GameObject("Tongue") };
        npc.LoadRfeshObj = new GameObject("LoadRefresh");
        elvet.AddComponent<ElvetMessaging>();
        elvet.SetActive(true);
        GameObject jingling = new GameObject("jingling");
        jingling.transform.SetParent(elvet.transform);
        jingling.SetActive(false);
        Distributemessages.Instance.jingling = jingling;
    }

    static GameObject UI(string name, Transform parent)
    {
        GameObject go = new GameObject(name);
        go.AddComponent<RectTransform>();
        go.transform.SetParent(parent, false);
        go.AddComponent<UIBehaviour>();
        return go;
    }

    /// <summary>The panels' animator controller (an asset in Unity): "AnimatorInt" 3 plays the close state.</summary>
    class PanelAnimatorController : MonoBehaviour
    {
        void Update()
        {
            Animator a = GetComponent<Animator>();
            if (a.GetInteger("AnimatorInt") == 3) { a.SetInteger("AnimatorInt", 0); a.Play("UIClose"); }
        }
    }
}
