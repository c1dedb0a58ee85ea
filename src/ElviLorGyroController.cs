using UnityEngine;

/// <summary>
/// The gyro control of the ElviLor program: EvteTia.SkyGyroController with the shared instance
/// that ItemManager switches off while the photos are gathered. The start scene holds it.
/// </summary>
public class ElviLorGyroController : EvteTia.SkyGyroController
{
    public static ElviLorGyroController instance;

    void Awake()
    {
        instance = this;
    }
}
