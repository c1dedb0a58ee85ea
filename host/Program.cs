// The host example: it does Unity's part and the native app's part, no more. It creates the start
// object of the program asked for with the inspector values the scene would hold, runs the frame
// loop, and hands each line typed on stdin ("<object> <method> <text>") to that object, as the
// native app's UnitySendMessage does. What the engine logs goes to the console.
//
//   dotnet run --project host -- [AppMain|ElviLorStartup|<scene-held classes>...] [--serve PORT] [--frames N] [--send LINE] [field=value ...]
// Several class names start several objects, as a scene holds them; field=value pairs go to the first.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Threading;
using StandIn;
using UnityEngine;
using UnityEngine.SceneManagement;

public static class HostExample
{
    /// <summary>The lines of the phone and its user, each seen by a frame before the next.</summary>
    static readonly string[] PhoneLines = { "@tap", "@mouse", "@touches", "@gyro", "@gps", "@pause", "@debug" };

    /// <summary>
    /// What the Unity scenes of the build hold, for the scene loading: each ElviLor scene is a root
    /// object named like the scene, with its Scene component.
    /// </summary>
    static HostExample()
    {
        SceneManager.sceneBuilders["Elves"] = () => new GameObject("Elves").AddComponent<ElvesScene>();
        SceneManager.sceneBuilders["photo"] = () => new GameObject("photo").AddComponent<PhotoScene>();
        SceneManager.sceneBuilders["Goldball"] = () => new GameObject("Goldball").AddComponent<GoldballScene>();
        SceneManager.sceneBuilders["Sao"] = () => new GameObject("Sao").AddComponent<SaoScene>();
        // The egg of the "Egg" bundle is drawn by a renderer on its root, where GoldballObject hears it come into view.
        AssetBundle.prefabs["Egg"] = egg => egg.AddComponent<MeshRenderer>();
    }

    /// <summary>
    /// Creates the start object as the scene holds it: its serialized fields are set before it
    /// wakes up. Classes joined by '+' ("SkySceneManager+UpdateHttp+SKY_gps") are components of
    /// one scene object; the fields go to the first.
    /// </summary>
    public static Component CreateStartObject(string typeName, IDictionary<string, string> fields)
    {
        // The AR camera prefabs of the programs carry the "MainCamera" tag (Camera.main) where their
        // camera is: on the root, or on the child "Camera" of the Sky's.
        foreach (string camera in new[] { "VuforiaARCamera", "ARCamera" })
            ((GameObject)Resources.Load(camera)).tag = "MainCamera";
        ((GameObject)Resources.Load("Scene/ARCamera")).transform.Find("Camera").gameObject.tag = "MainCamera";
        string[] names = typeName.Split('+');
        Type type = typeof(AppMain).Assembly.GetType(names[0], true);
        GameObject go = new GameObject(type.Name);
        go.SetActive(false);
        Component start = go.AddComponent(type);
        for (int i = 1; i < names.Length; i++)
            go.AddComponent(typeof(AppMain).Assembly.GetType(names[i], true));
        foreach (KeyValuePair<string, string> field in fields)
        {
            FieldInfo info = type.GetField(field.Key, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (info == null)
                throw new ArgumentException(typeName + " has no field " + field.Key);
            object value = info.FieldType.IsEnum ? Enum.Parse(info.FieldType, field.Value)
                : Convert.ChangeType(field.Value, info.FieldType, System.Globalization.CultureInfo.InvariantCulture);
            info.SetValue(start, value);
        }
        go.SetActive(true);
        return start;
    }

    /// <summary>
    /// One native message: "&lt;object&gt; &lt;method&gt; &lt;text&gt;"; or the camera device's input:
    /// "@frame &lt;image file&gt;" (a camera frame), "@target &lt;name&gt; found|lost" (an image target) and
    /// "@cloud &lt;name&gt; [metadata]" (a cloud recognition result); or "@tree", which prints what the
    /// screen holds; or the user's input: "@tap &lt;object name or path&gt;" (a finger on a UI object),
    /// "@gyro &lt;x&gt; &lt;y&gt; &lt;z&gt; [&lt;ax&gt; &lt;ay&gt; &lt;az&gt;]" (the gyro's rotation rate, rad/s, and its
    /// attitude as Euler angles in degrees), "@gps &lt;latitude&gt; &lt;longitude&gt; [&lt;altitude&gt;]" (the
    /// location device's fix), "@pause on|off" (the app paused and resumed) and
    /// "@debug &lt;command&gt;" (a command typed into MSDebug). "@target" also takes a status name.
    /// The finger: "@mouse &lt;x&gt; &lt;y&gt; down|move|up" (the mouse at a screen point, its button held or
    /// released) and "@touches [&lt;x1&gt; &lt;y1&gt; [&lt;x2&gt; &lt;y2&gt;]]" (the fingers on the screen; none: all lifted).
    /// </summary>
    public static void Deliver(string line)
    {
        // As Unity does with the code it calls, an exception is logged and the next line is read.
        try
        {
            DeliverLine(line);
        }
        catch (Exception e)
        {
            Debug.LogException(e);
        }
    }

    static void DeliverLine(string line)
    {
        string[] parts = line.Trim().Split(new[] { ' ' }, 3);
        if (parts[0] == "@tree")
        {
            foreach (GameObject root in EngineLoop.Roots())
                PrintTree(root.transform, "");
        }
        else if (parts[0] == "@mouse" || parts[0] == "@touches")
        {
            string[] p = line.Trim().Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            Vector2[] points = new Vector2[(p.Length - 1) / 2];
            for (int i = 0; i < points.Length; i++)
                points[i] = new Vector2(float.Parse(p[1 + 2 * i], CultureInfo.InvariantCulture), float.Parse(p[2 + 2 * i], CultureInfo.InvariantCulture));
            if (p[0] == "@mouse")
                Input.SetMouse(points[0], p[3] != "up");
            else
                Input.SetTouches(points);
        }
        else if (parts[0] == "@frame" && parts.Length >= 2)
            Vuforia.VuforiaDevice.SetCameraFrame(line.Trim().Substring(7));
        else if (parts[0] == "@target" && parts.Length == 3)
            Vuforia.VuforiaDevice.ReportTarget(parts[1], parts[2] == "found" ? Vuforia.TrackableBehaviour.Status.TRACKED
                : parts[2] == "lost" ? Vuforia.TrackableBehaviour.Status.NOT_FOUND : Enum.Parse<Vuforia.TrackableBehaviour.Status>(parts[2]));
        else if (parts[0] == "@cloud" && parts.Length >= 2)
            Vuforia.VuforiaDevice.ReportCloudResult(parts[1], parts.Length > 2 ? parts[2] : "");
        else if (parts[0] == "@tap" && parts.Length >= 2)
        {
            if (!UnityEngine.EventSystems.EventSystem.Click(GameObject.Find(line.Trim().Substring(5))))
                Debug.LogWarning("@tap: no active object " + line.Trim().Substring(5) + " takes the click");
        }
        else if (parts[0] == "@gyro" && parts.Length == 3)
        {
            float[] v = Array.ConvertAll(line.Trim().Substring(6).Split(' ', StringSplitOptions.RemoveEmptyEntries), n => float.Parse(n, System.Globalization.CultureInfo.InvariantCulture));
            Input.SetGyro(v.Length == 6 ? Quaternion.Euler(v[3], v[4], v[5]) : Input.gyro.attitude, new Vector3(v[0], v[1], v[2]));
        }
        else if (parts[0] == "@gps" && parts.Length >= 3)
        {
            float[] v = Array.ConvertAll(line.Trim().Substring(5).Split(' ', StringSplitOptions.RemoveEmptyEntries), n => float.Parse(n, CultureInfo.InvariantCulture));
            Input.SetLocation(v[0], v[1], v.Length > 2 ? v[2] : 0f);
        }
        else if (parts[0] == "@pause" && parts.Length == 2)
            EngineLoop.SendApplicationPause(parts[1] == "on");
        else if (parts[0] == "@debug" && parts.Length >= 2)
            MSDebug.InputCommand(line.Trim().Substring(7));
        else if (parts.Length >= 2)
            EngineLoop.SendMessage(parts[0], parts[1], parts.Length > 2 ? parts[2] : "");
    }

    /// <summary>
    /// An object and its children, with their components and what a person would see of them:
    /// texts, images, colours, places.
    /// </summary>
    static void PrintTree(Transform t, string indent)
    {
        string line = indent + t.name + (t.gameObject.activeSelf ? "" : " (inactive)") + " [";
        string seen = "";
        foreach (Component c in t.gameObject.GetComponents<Component>())
        {
            line += c.GetType().Name + " ";
            UnityEngine.UI.Text text = c as UnityEngine.UI.Text;
            if (text != null)
                seen += " text \"" + text.text + "\" " + text.fontStyle + " " + text.fontSize + " " + text.color + " " + text.alignment;
            UnityEngine.UI.Image image = c as UnityEngine.UI.Image;
            if (image != null)
                seen += " image " + (image.sprite != null ? "sprite" : "none") + " " + image.color;
            Renderer renderer = c as Renderer;
            if (renderer != null)
            {
                Texture texture = renderer.sharedMaterial != null ? renderer.sharedMaterial.mainTexture : null;
                seen += " texture " + (texture != null ? texture.width + "x" + texture.height : "none");
            }
        }
        RectTransform rect = t as RectTransform;
        line = line.TrimEnd() + "]" + (rect != null ? " pos " + rect.anchoredPosition + " size " + rect.sizeDelta
            : " pos " + t.localPosition + " rot " + t.localEulerAngles + " scale " + t.localScale);
        Console.WriteLine(line + seen);
        foreach (Transform child in t)
            PrintTree(child, indent + "  ");
    }

    public static int Main(string[] args)
    {
        List<string> starts = new List<string>();
        // What the native app tells the scene as it starts, before the first frame.
        List<string> sends = new List<string>();
        int frames = -1;
        int port = 0;
        Dictionary<string, string> fields = new Dictionary<string, string>();
        for (int i = 0; i < args.Length; i++)
        {
            if (args[i] == "--frames") frames = int.Parse(args[++i]);
            else if (args[i] == "--serve") port = int.Parse(args[++i]);
            else if (args[i] == "--send") sends.Add(args[++i]);
            else if (args[i].Contains("=")) fields[args[i].Substring(0, args[i].IndexOf('='))] = args[i].Substring(args[i].IndexOf('=') + 1);
            else starts.Add(args[i]);
        }
        SetDefaultPath("UNITY_DATA_PATH", "src/Assets");
        SetDefaultPath("UNITY_PERSISTENT_DATA_PATH", ".run/persistent");
        SetDefaultPath("PHONE_PICTURES", ".run/pictures");
        AndroidJavaObject.nativeCall = NativeCall;

        StandInServer server = port > 0 ? new StandInServer("stubs/www", port) : null;
        ConcurrentQueue<string> lines = new ConcurrentQueue<string>();
        bool stdinOpen = true;
        new Thread(() =>
        {
            string line;
            while ((line = Console.In.ReadLine()) != null)
                lines.Enqueue(line);
            stdinOpen = false;
        }) { IsBackground = true }.Start();

        if (starts.Count == 0)
            starts.Add("AppMain");
        SkyScene.Prefabs();
        PhotoWallScene.Prefabs();
        for (int i = 0; i < starts.Count; i++)
            CreateStartObject(starts[i], i == 0 ? fields : new Dictionary<string, string>());
        SkyScene.Hold();
        GuideScene.Hold();
        foreach (string send in sends)
            Deliver(send);
        for (int frame = 0; frames < 0 ? stdinOpen || !lines.IsEmpty : frame < frames; frame++)
        {
            EngineLoop.Tick();
            string line;
            // A phone line is seen by a frame before the next line comes.
            while (lines.TryDequeue(out line))
            {
                Deliver(line);
                if (Array.IndexOf(PhoneLines, line.Trim().Split(' ')[0]) >= 0)
                    break;
            }
            Thread.Sleep((int)(EngineLoop.frameTime * 1000));
        }
        if (server != null)
            server.Dispose();
        return 0;
    }

    /// <summary>
    /// The native app's Java side (SkyNativeManager): each call is printed; its handles are named by
    /// what was asked for; a picture's bytes are the file named by its id in the phone's pictures
    /// (the folder PHONE_PICTURES); its other replies come typed on stdin.
    /// </summary>
    public static object NativeCall(string cls, string method, object[] args)
    {
        Console.WriteLine("Android " + cls + "." + method + " " + string.Join(" ", args));
        if (method == "getImageByte")
        {
            string pictures = Environment.GetEnvironmentVariable("PHONE_PICTURES");
            string[] files = Directory.Exists(pictures) ? Directory.GetFiles(pictures, args[0] + ".*") : new string[0];
            Console.WriteLine("Android answers " + (files.Length > 0 ? files[0] : "null"));
            return files.Length > 0 ? File.ReadAllBytes(files[0]) : null;
        }
        return method == "getInstance" ? cls : method.StartsWith("get:") ? method.Substring(4) : null;
    }

    private static void SetDefaultPath(string name, string path)
    {
        if (string.IsNullOrEmpty(Environment.GetEnvironmentVariable(name)))
            Environment.SetEnvironmentVariable(name, Path.GetFullPath(path));
    }
}
