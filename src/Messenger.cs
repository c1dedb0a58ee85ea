/*
 * Listeners are stored untyped, as Delegate, in one list per message name; the generic Add and
 * Remove overloads only fix the signature at compile time. A broadcast takes a snapshot of the
 * name's list and calls, in the order they were added, just the delegates that cast to its own
 * callback type. So a broadcast whose argument types match no listener reaches nobody and raises
 * no error. The table is static and nothing here clears it, so listeners stay until removed.
 */
using System;
using System.Collections.Generic;

/// <summary>
/// Global message table: listeners are kept per message name, and a broadcast reaches every
/// listener of that name whose callback takes the broadcast's argument types. One name may carry
/// listeners of different signatures ("EventClick" is heard as (GameObject, Vector2) and as
/// (GameObject, ClickState, Vector2)).
/// </summary>
public static class Messenger
{
    /// <summary>
    /// Duplicates are allowed: a handler added twice is called twice per broadcast.
    /// </summary>
    private static Dictionary<string, List<Delegate>> s_eventTable = new Dictionary<string, List<Delegate>>();

    private static void OnListenerAdding(string eventType, Delegate listener)
    {
        List<Delegate> list;
        if (!s_eventTable.TryGetValue(eventType, out list))
        {
            list = new List<Delegate>();
            s_eventTable.Add(eventType, list);
        }
        list.Add(listener);
    }

    /// <summary>
    /// Remove drops the first equal delegate (same method and target); an unknown handler or name
    /// does nothing, and a list left empty takes its name out of the table.
    /// </summary>
    private static void OnListenerRemoving(string eventType, Delegate listener)
    {
        List<Delegate> list;
        if (s_eventTable.TryGetValue(eventType, out list))
        {
            list.Remove(listener);
            if (list.Count == 0)
                s_eventTable.Remove(eventType);
        }
    }

    /// <summary>
    /// Because of the snapshot, a listener removed during a broadcast is still called in it, and
    /// one added during it is not. A name with no listeners gives an empty list, so broadcasting it
    /// does nothing.
    /// </summary>
    private static List<T> GetListeners<T>(string eventType) where T : class
    {
        List<T> result = new List<T>();
        List<Delegate> list;
        if (s_eventTable.TryGetValue(eventType, out list))
        {
            // A copy, so listeners may add or remove themselves while the message is delivered.
            foreach (Delegate d in list.ToArray())
            {
                // A listener registered with other argument types fails this cast and is skipped.
                T callback = d as T;
                if (callback != null)
                    result.Add(callback);
            }
        }
        return result;
    }

    public static void AddListener(string eventType, Callback handler) { OnListenerAdding(eventType, handler); }
    public static void AddListener<T>(string eventType, Callback<T> handler) { OnListenerAdding(eventType, handler); }
    public static void AddListener<T, U>(string eventType, Callback<T, U> handler) { OnListenerAdding(eventType, handler); }
    public static void AddListener<T, U, V>(string eventType, Callback<T, U, V> handler) { OnListenerAdding(eventType, handler); }
    public static void AddListener<T, U, V, W>(string eventType, Callback<T, U, V, W> handler) { OnListenerAdding(eventType, handler); }
    public static void AddListener<T, U, V, W, X>(string eventType, Callback<T, U, V, W, X> handler) { OnListenerAdding(eventType, handler); }
    public static void AddListener<T, U, V, W, X, Y>(string eventType, Callback<T, U, V, W, X, Y> handler) { OnListenerAdding(eventType, handler); }

    public static void RemoveListener(string eventType, Callback handler) { OnListenerRemoving(eventType, handler); }
    public static void RemoveListener<T>(string eventType, Callback<T> handler) { OnListenerRemoving(eventType, handler); }
    public static void RemoveListener<T, U>(string eventType, Callback<T, U> handler) { OnListenerRemoving(eventType, handler); }
    public static void RemoveListener<T, U, V>(string eventType, Callback<T, U, V> handler) { OnListenerRemoving(eventType, handler); }
    public static void RemoveListener<T, U, V, W>(string eventType, Callback<T, U, V, W> handler) { OnListenerRemoving(eventType, handler); }
    public static void RemoveListener<T, U, V, W, X>(string eventType, Callback<T, U, V, W, X> handler) { OnListenerRemoving(eventType, handler); }
    public static void RemoveListener<T, U, V, W, X, Y>(string eventType, Callback<T, U, V, W, X, Y> handler) { OnListenerRemoving(eventType, handler); }

    /// <summary>
    /// Reaches only listeners added with the argument-less overload.
    /// </summary>
    public static void Broadcast(string eventType)
    {
        // An exception from a listener stops the rest of this broadcast and reaches the caller;
        // the same holds for every overload below.
        foreach (Callback c in GetListeners<Callback>(eventType)) c();
    }

    public static void Broadcast<T>(string eventType, T arg1)
    {
        foreach (Callback<T> c in GetListeners<Callback<T>>(eventType)) c(arg1);
    }

    public static void Broadcast<T, U>(string eventType, T arg1, U arg2)
    {
        foreach (Callback<T, U> c in GetListeners<Callback<T, U>>(eventType)) c(arg1, arg2);
    }

    public static void Broadcast<T, U, V>(string eventType, T arg1, U arg2, V arg3)
    {
        foreach (Callback<T, U, V> c in GetListeners<Callback<T, U, V>>(eventType)) c(arg1, arg2, arg3);
    }

    public static void Broadcast<T, U, V, W>(string eventType, T arg1, U arg2, V arg3, W arg4)
    {
        foreach (Callback<T, U, V, W> c in GetListeners<Callback<T, U, V, W>>(eventType)) c(arg1, arg2, arg3, arg4);
    }

    public static void Broadcast<T, U, V, W, X>(string eventType, T arg1, U arg2, V arg3, W arg4, X arg5)
    {
        foreach (Callback<T, U, V, W, X> c in GetListeners<Callback<T, U, V, W, X>>(eventType)) c(arg1, arg2, arg3, arg4, arg5);
    }

    public static void Broadcast<T, U, V, W, X, Y>(string eventType, T arg1, U arg2, V arg3, W arg4, X arg5, Y arg6)
    {
        foreach (Callback<T, U, V, W, X, Y> c in GetListeners<Callback<T, U, V, W, X, Y>>(eventType)) c(arg1, arg2, arg3, arg4, arg5, arg6);
    }
}
