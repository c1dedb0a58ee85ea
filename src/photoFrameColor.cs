/*
 * On start, gives the mesh's second material a random colour.
 */
using UnityEngine;

public class photoFrameColor : MonoBehaviour {
    void Start () {
        GetComponent<MeshRenderer>().materials[1].color = new Color(Random.value, Random.value, Random.value);
    }
}
