/*
 * Runs one coroutine that loads queued load keys one at a time. Finished WWW results are kept by
 * key, so repeated urls are answered from memory. Start must run before queued keys are processed.
 * Destory stops the coroutine and drops both the queue and the cache.
 */
using System;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Elvilor.Engine;

public class GeneralResourceLoader{

    private static List<Key_LoadAbstract> m_resources = new List<Key_LoadAbstract>();
    private static Dictionary<string, WWW> m_wwws = new Dictionary<string, WWW>();

    private static IEnumerator m_Coroutine = null;

    public static void Start() {
        m_Coroutine = Run();
        ElviLorThread.Start(m_Coroutine);
    }

    public static void Add(Key_LoadAbstract bundle) {
        ElviLorThread.Start(DelayAdd(bundle));
    }

    /// <summary>
    /// Waiting until end of frame lets the caller finish setting callbacks before the cache check.
    /// A cached url gets progress 1 and completion at once and is never queued.
    /// </summary>
    private static IEnumerator DelayAdd(Key_LoadAbstract bundle) {
        yield return new WaitForEndOfFrame();
        if (m_wwws.ContainsKey(bundle.url)) {
            if (bundle.progress != null) {
                bundle.progress(1);
            }
            if (bundle.completed != null) {
                bundle.completed(m_wwws[bundle.url]);
            }
            yield break;
        }
        m_resources.Add(bundle);
    }

    public static void AddWWW(string key,WWW www){
		try {
			if(!m_wwws.ContainsKey(key)){
				m_wwws.Add(key,www);
			}
		} catch (System.Exception ex) {
			Debug.LogError(ex.ToString());
		}
    }

    static IEnumerator Run() {
        while (true){
            if (m_resources.Count >= 1){
                var res = m_resources[0];
                yield return ResLoader.LoadAndSave(FileCacheManager.BASE_URL+ResLoader.UrltoFile(res.url), res.url,res.version,res.completed,res.progress);
                // The head is removed only after its load finishes, so keys added meanwhile wait
                // behind it.
                m_resources.RemoveAt(0);
            }else{
                yield return new WaitForEndOfFrame();
            }
        }
    }

    public static void Destory() {
        ElviLorThread.Stop(m_Coroutine);
        m_resources.Clear();
        m_wwws.Clear();
    }
}
