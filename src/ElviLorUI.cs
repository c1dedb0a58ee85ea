/*
 * A MonoBehaviour with empty Start and Update, so adding it changes nothing.
 */
using UnityEngine;

public class ElviLorUI : MonoBehaviour {

  void Start () {
    
  }

  void Update () {
   
  }
}
