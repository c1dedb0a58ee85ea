using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// The engine scenes of the scene pages: the base scene holds what lives across pages (AppMain,
/// the UI); each page or error page builds its objects in a scene of its own, which is unloaded
/// when the page ends.
/// </summary>
public partial class SkySceneManager
{
    private static UnityEngine.SceneManagement.Scene s_baseScene;

    public static void InitBaseScene()
    {
        s_baseScene = SceneManager.GetActiveScene();
    }

    /// <summary>
    /// Makes the named scene the one new objects go into, creating it if it is not loaded.
    /// </summary>
    public static void SetActiveScene(string name)
    {
        UnityEngine.SceneManagement.Scene scene = SceneManager.GetSceneByName(name);
        if (!scene.IsValid() || !scene.isLoaded)
            scene = SceneManager.CreateScene(name);
        SceneManager.SetActiveScene(scene);
        Debug.Log("SetActiveScene:" + name);
    }

    /// <summary>
    /// Unloads every scene but the base scene at once; the operation returned (null when there
    /// was nothing to unload) can be yielded to wait for the end.
    /// </summary>
    public static AsyncOperation UnloadAllScene()
    {
        SceneManager.SetActiveScene(s_baseScene);
        List<UnityEngine.SceneManagement.Scene> scenes = new List<UnityEngine.SceneManagement.Scene>();
        for (int i = 0; i < SceneManager.sceneCount; i++)
        {
            UnityEngine.SceneManagement.Scene scene = SceneManager.GetSceneAt(i);
            if (scene != s_baseScene)
                scenes.Add(scene);
        }
        AsyncOperation last = null;
        foreach (UnityEngine.SceneManagement.Scene scene in scenes)
            last = SceneManager.UnloadSceneAsync(scene);
        return last;
    }
}
