using UnityEngine;
using Elvilor.UI;

/// <summary>
/// Base of the waiting screen: hidden until Show, hidden again by Hide.
/// </summary>
public class SWaitting : MonoBehaviour, ElvilorUI, SkyObject
{
    protected virtual void Awake()
    {
        gameObject.SetActive(false);
    }

    public virtual void Show()
    {
        gameObject.SetActive(true);
    }

    public virtual void Hide()
    {
        gameObject.SetActive(false);
    }

    /// <summary>
    /// Null means the prefab check passed.
    /// </summary>
    public virtual string TestPrefab()
    {
        return null;
    }
}
