/*
 * Component whose Start and Update are both empty.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.Networking;
using UnityEngine.UI;

public class FlyManyEventClick : MonoBehaviour
{
    // Use this for initialization
    void Start() {
      

    }

    void Update () {

    }


}
