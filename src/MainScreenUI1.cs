/*
 * An empty MonoBehaviour whose Awake and static Create do nothing.
 */
using UnityEngine;
using UnityEngine.UI;
using Elvilor.Camera;
using Elvilor;

public class MainScreenUI1 : MonoBehaviour  
{
    void Awake()
    {
    }

    public static void Create(GameObject _perfab)
    {
    }
}
