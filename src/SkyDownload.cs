/*
 * A component whose Start, Update and add methods have no effect.
 */
using UnityEngine;

public class SkyDownload : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
    public void add(string url, string saveUrl)
    {
      

    }
}
