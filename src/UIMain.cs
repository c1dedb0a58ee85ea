/*
 * A MonoBehaviour whose Start and Update are both empty, so it adds no behaviour.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIMain : MonoBehaviour {
	void Start () {

    }
    void Update()
    {
      
    }
}
