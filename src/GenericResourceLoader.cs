/*
 * Follows the same queue-and-cache flow as GeneralResourceLoader, but every callback also receives
 * a scanning node. Keys wait a frame and are answered from the WWW cache when their url is already
 * held. Otherwise one coroutine loads them in order; Start creates that coroutine and Destory
 * stops it.
 */
using System;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Elvilor.Engine;

public class GenericResourceLoader
{

    private static List<Key_GenericLoadAbstract> m_listLoadTaskGrp = new List<Key_GenericLoadAbstract>();
    private static Dictionary<string, WWW> m_wwws = new Dictionary<string, WWW>();

    private static IEnumerator m_Coroutine = null;

    public static void Start()
    {
        m_Coroutine = Run();
        ElviLorThread.Start(m_Coroutine);
    }

    public static void Add(Key_GenericLoadAbstract loadTask, Elvilor.Camera.SScanningComponentGeneric node)
    {
        ElviLorThread.Start(DelayAdd(loadTask, node));
    }

    /// <summary>
    /// The node argument reaches the callbacks only on the cache path. A queued key is later loaded
    /// with its own node property instead.
    /// </summary>
    public static IEnumerator DelayAdd(Key_GenericLoadAbstract loadTask, Elvilor.Camera.SScanningComponentGeneric node)
    {
        yield return new WaitForEndOfFrame();
        if (m_wwws.ContainsKey(loadTask.url))
        {
            if (loadTask.progress != null)
            {
                loadTask.progress(1,node);
            }
            if (loadTask.completed != null)
            {
                loadTask.completed(m_wwws[loadTask.url], node);
            }
            yield break;
        }
        m_listLoadTaskGrp.Add(loadTask);
    }

    public static void AddWWW(string key, WWW www)
    {
        try
        {
            // The first WWW stored for a key stays, and later ones for that key are ignored.
            if (!m_wwws.ContainsKey(key))
            {
                m_wwws.Add(key, www);
            }
        }
        catch (System.Exception ex)
        {
            Debug.LogError(ex.ToString());
        }
    }

    static IEnumerator Run()
    {
        while (true)
        {
            if (m_listLoadTaskGrp.Count >= 1)
            {
                var res = m_listLoadTaskGrp[0];
                // The head stays in the list until this load completes, so tasks run strictly one
                // after another in the order they were queued.
                yield return ResLoader.LoadAndSave(FileCacheManager.BASE_URL + ResLoader.UrltoFile(res.url), res.url, res.version, res.node, res.completed, res.progress);
                m_listLoadTaskGrp.RemoveAt(0);
            }
            else{
                yield return new WaitForEndOfFrame();
            }
        }
    }

    public static void Destory()
    {
        ElviLorThread.Stop(m_Coroutine);
        m_listLoadTaskGrp.Clear();
        m_wwws.Clear();
    }

}
