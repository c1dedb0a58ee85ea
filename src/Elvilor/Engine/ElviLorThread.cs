using System;
using System.Collections;
using UnityEngine;

namespace Elvilor.Engine
{
    /// <summary>
    /// Runs coroutines for classes that are not MonoBehaviours, on one hidden object that lives
    /// across pages. Stopping an iterator and starting it again continues it where it stopped.
    /// </summary>
    public static class ElviLorThread
    {
        private class Runner : MonoBehaviour { }

        private static Runner s_runner;

        private static Runner runner
        {
            get
            {
                if (s_runner == null)
                {
                    GameObject go = new GameObject("ElviLorThread");
                    UnityEngine.Object.DontDestroyOnLoad(go);
                    s_runner = go.AddComponent<Runner>();
                }
                return s_runner;
            }
        }

        public static Coroutine Start(IEnumerator routine)
        {
            return runner.StartCoroutine(routine);
        }

        public static void Stop(IEnumerator routine)
        {
            if (routine != null)
                runner.StopCoroutine(routine);
        }

        public static void Delay(float seconds, Action action)
        {
            runner.StartCoroutine(DelayRun(new WaitForSeconds(seconds), action));
        }

        public static void DelayEndOfFrame(Action action)
        {
            runner.StartCoroutine(DelayRun(new WaitForEndOfFrame(), action));
        }

        private static IEnumerator DelayRun(YieldInstruction wait, Action action)
        {
            yield return wait;
            action();
        }
    }
}
