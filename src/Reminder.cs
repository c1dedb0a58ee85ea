using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Short messages over the ElviLor program's UI (UIManager.instance.reminder), each one a
/// "UI/Reminder" item with its "Text": shown for some seconds, or kept until it is closed.
/// </summary>
public class Reminder
{
    GameObject m_parent;
    Dictionary<int, GameObject> m_keep = new Dictionary<int, GameObject>();
    int m_nextId = 0;

    public Reminder(GameObject parent)
    {
        m_parent = parent;
    }

    public void ShowReminder(string message, float time)
    {
        GameObject item = CreateItem(message);
        Object.Destroy(item, time);
    }

    /// <summary>
    /// Returns the id that ColseReminderKeep takes.
    /// </summary>
    public int ShowReminderKeep(string message)
    {
        GameObject item = CreateItem(message);
        int id = m_nextId++;
        m_keep.Add(id, item);
        return id;
    }

    /// <summary>
    /// Closes the kept reminder of that id; -1 closes every kept reminder.
    /// </summary>
    public void ColseReminderKeep(int id)
    {
        foreach (int key in new List<int>(m_keep.Keys))
        {
            if (id == -1 || key == id)
            {
                if (m_keep[key] != null)
                {
                    Object.Destroy(m_keep[key]);
                }
                m_keep.Remove(key);
            }
        }
    }

    GameObject CreateItem(string message)
    {
        Debug.Log("Reminder: " + message);
        GameObject item = (GameObject)Object.Instantiate(Resources.Load("UI/Reminder"));
        item.transform.SetParent(m_parent.transform, false);
        item.transform.Find("Text").GetComponent<Text>().text = message;
        return item;
    }
}
