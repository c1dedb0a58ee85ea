// What the Sky scene holds besides its scene-held classes (which the host starts by name), for a
// start of SkySceneManager: its prefabs as far as the Sky classes read them (the Resources
// placeholders are blank: a card needs its faces, their renderers, colliders and the frame's two
// materials, the grid its cell prefabs and tuning, the upload its path's waypoints, the gestures
// their recognizers), and the references the scene's objects hold (set in Unity's inspector): the
// GPS of SKY_gps, the TempCamera of SkySceneManager, the hint panel of UIMainPlanManager (with
// test001's buttons) and the UI camera of Distributemessages.
// The guide (its canvas, panels and NPC) is in GuideScene.cs.
using UnityEditor.Events;
using UnityEngine;

public static class SkyScene
{
    /// <summary>
    /// Fills the Sky prefabs; they must be filled before SkySceneManager wakes (its item manager
    /// makes the grid from its prefab at once). Each is then complete: what it does not hold is
    /// not there (a blank placeholder would make any component asked for, states included).
    /// </summary>
    public static void Prefabs()
    {
        // A card (Scene/Photo): its animations and turning, the "MagicWand" point, and two faces
        // "Left" and "Down" (4:3 and 3:4, each with its collider): a photo with a frame of two
        // materials (the second one coloured), the download sign, the flash, the glow, and the
        // textures to pick from.
        GameObject photo = Prefab("Scene/Photo");
        // Its animator's clips carry ItemAnimation's events, each clip's last at its end (1 s), the
        // others at its start: the frame shows and asks for its picture, the download sign turns
        // until the picture is in, the card turns and rests; a "C" card spins.
        photo.AddComponent<Animator>().runtimeAnimatorController = new RuntimeAnimatorController
        {
            animationClips = new[] { Clip("1.FrameShow01", false, "OpenItem", "xiazaitupian", "SetStateInfo"), Clip("Down_DownLoad", true, "Load", "SetStateInfo"),
                Clip("2.RotateLoad", false, "SetStateInfo"), Clip("3.RotateLoad", true, "SetStateInfo") }
        };
        photo.AddComponent<ItemAnimation>();
        photo.AddComponent<ItemRotation>();
        photo.transform.Find("MagicWand");
        foreach (string name in new[] { "Left", "Down" })
        {
            GameObject face = photo.transform.Find(name).gameObject;
            face.AddComponent<MeshRenderer>();
            face.AddComponent<BoxCollider>().size = name == "Left" ? new Vector3(4, 3, 0.1f) : new Vector3(3, 4, 0.1f);
            Textures(face.AddComponent<photoFrameTextrue>());
            GameObject frame = face.transform.Find("PhotoFrame").gameObject;
            frame.AddComponent<MeshRenderer>().sharedMaterials = new[] { new Material(Shader.Find("Standard")), new Material(Shader.Find("Standard")) };
            Textures(frame.AddComponent<photoFrameTextrue>());
            frame.AddComponent<photoFrameColor>();
            face.transform.Find("DownLoad");
            GameObject flash = face.transform.Find("LoadFlash").gameObject;
            flash.AddComponent<MeshRenderer>();
            flash.AddComponent<ItemFlash>();
            flash.SetActive(false);
            face.transform.Find("Buff").gameObject.SetActive(false);
            face.transform.Find("BoderGlow").gameObject.SetActive(false);
        }
        photo.SetPrefabComplete();
        // The grid (grideditor/grid): its cells and the tuning of layout and refresh.
        GameObject gridObject = Prefab("grideditor/grid");
        DsposeData grid = gridObject.AddComponent<DsposeData>();
        grid.paObj1 = Cell<AgridConrtoller>("grideditor/A");
        grid.paObj = Cell<BgridConrtoller>("grideditor/B");
        grid.paObj2 = Cell<CgridConrtoller>("grideditor/C");
        grid.xisuM = 10;
        grid.yuanjinH = 100000;
        grid.xishuV = 1;
        grid.fanweiA = 20;
        grid.CtoBjl = 30;
        grid.zhongdian = 10;
        grid.Gpsfanwei = 0.0001f;
        grid.UpdateTime = 10;
        grid.clickWaitTime = 0.5f;
        grid.uiTextOffTime = 2;
        gridObject.SetPrefabComplete();
        // The gestures (Gestures/Gestures): the swipe, drag and pinch recognizers send to PhotoSwipe.
        GameObject gestures = Prefab("Gestures/Gestures");
        gestures.AddComponent<PhotoSwipe>();
        gestures.AddComponent<SwipeRecognizer>();
        gestures.AddComponent<DragRecognizer>();
        gestures.AddComponent<PinchRecognizer>();
        gestures.SetPrefabComplete();
        // The upload's carrier (Scene/PotoControllerA): it moves along the path and, at its end,
        // hands the photo over (ItemEndMoveB.EndMoveEvents is its spline's end event).
        GameObject carrier = Prefab("Scene/PotoControllerA");
        UnityEventTools.AddPersistentListener(carrier.AddComponent<SWS.splineMove>().movementEnd, carrier.AddComponent<ItemEndMoveB>().EndMoveEvents);
        carrier.SetPrefabComplete();
        // The upload's path (Scene/PathA, child PathA1): three waypoints rising away.
        GameObject pathObject = Prefab("Scene/PathA");
        Transform path = pathObject.transform.Find("PathA1");
        SWS.PathManager manager = path.gameObject.AddComponent<SWS.PathManager>();
        manager.waypoints = new Transform[3];
        for (int i = 0; i < 3; i++)
        {
            manager.waypoints[i] = path.Find("Waypoint" + i);
            manager.waypoints[i].localPosition = new Vector3(0, 4 * i, 8 * i);
        }
        pathObject.SetPrefabComplete();
    }

    static GameObject Prefab(string path)
    {
        return (GameObject)Resources.Load(path);
    }

    static GameObject Cell<T>(string path) where T : Component
    {
        GameObject cell = Prefab(path);
        cell.AddComponent<T>();
        cell.SetPrefabComplete();
        return cell;
    }

    static AnimationClip Clip(string name, bool loop, params string[] events)
    {
        AnimationClip clip = new AnimationClip { name = name, wrapMode = loop ? WrapMode.Loop : WrapMode.Once };
        clip.events = System.Array.ConvertAll(events, e => new AnimationEvent { functionName = e, time = e == events[events.Length - 1] ? 1 : 0 });
        return clip;
    }

    static void Textures(photoFrameTextrue textures)
    {
        textures.textuteArry = new Texture2D[0];
        textures.FeametextuteArry = new Texture2D[0];
        textures.textuteArryC = new[] { new Texture2D(4, 4) };
    }

    /// <summary>
    /// Sets the references among the started Sky objects, as the scene holds them.
    /// </summary>
    public static void Hold()
    {
        if (SkySceneManager.Instance == null)
            return;
        SKY_gps gps = SkySceneManager.Instance.GetComponent<SKY_gps>();
        if (gps != null)
            gps.loca = gps.GetComponent<EvteTia.SkyLocaController>();
        // The camera object that Camera_Open switches on and off against the AR camera.
        SkySceneManager.Instance.TempCamera = new GameObject("TempCamera");
        if (Distributemessages.Instance != null)
            Child(Distributemessages.Instance.gameObject, "Camera").AddComponent<Camera>();
        if (UIMainPlanManager.Instance != null)
        {
            // The hint panel: each child plays its own animations.
            GameObject panel = new GameObject("UItishi");
            foreach (string name in new[] { "ButtonGameObject", "Text", "ButtonPhotoUP", "gaotongtishi", "TextUI", "Uphint", "NewGuide" })
                Child(panel, name).AddComponent<Animator>();
            GameObject button = panel.transform.Find("ButtonGameObject").gameObject;
            test001 buttons = button.AddComponent<test001>();
            // Its buttons: send the flown photo(s) to the native app, bring the flown photo back, bring the gathered ones back.
            Child(button, "Send").AddComponent<UnityEngine.UI.Button>().onClick.AddListener(buttons.sss);
            Child(button, "Return").AddComponent<UnityEngine.UI.Button>().onClick.AddListener(buttons.rrr);
            Child(button, "ReturnAll").AddComponent<UnityEngine.UI.Button>().onClick.AddListener(buttons.ShoujiFanhui);
            Child(button, "Image").AddComponent<RectTransform>();
            Uploadtheprompt prompt = panel.AddComponent<Uploadtheprompt>();
            prompt.UItishiOBj = new GameObject[5];
            for (int i = 0; i < 5; i++)
            {
                prompt.UItishiOBj[i] = Child(panel, "tishi" + i);
                prompt.UItishiOBj[i].AddComponent<Animator>();
            }
            prompt.TextUI = panel.transform.Find("TextUI").gameObject;
            prompt.Uphint = panel.transform.Find("Uphint").gameObject;
            UIMainPlanManager.Instance.UItishi = panel;
            UIMainPlanManager.Instance.ButtonGameObject = button;
            UIMainPlanManager.Instance.NewGuide = panel.transform.Find("NewGuide").gameObject;
        }
    }

    static GameObject Child(GameObject parent, string name)
    {
        GameObject child = new GameObject(name);
        child.transform.SetParent(parent.transform, false);
        return child;
    }
}
