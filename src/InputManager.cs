using UnityEngine;

/// <summary>
/// Empty component; adding it changes nothing beyond the Unity lifecycle calls.
/// </summary>
public class InputManager : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
