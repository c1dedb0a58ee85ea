using UnityEngine;
//确立框架的材质的值的一个初始化赋值操作
public class ItemColor_fan : MonoBehaviour {

	void Start () {
        float r = Random.value;
        float g = Random.value;
        float b = Random.value;
        // Gives the second frame material a random opaque colour once at start.
        GetComponent<MeshRenderer>().materials[1].color = new Color(r, g, b);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
