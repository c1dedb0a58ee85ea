/*
 * When constructed, loads the ElvesTutorial/Canvas prefab from Resources, instantiates it, parents
 * it under the given object and renames it ElvesCanvas.
 */
using UnityEngine;
public class ElvesManager {

	public ElvesManager(GameObject obj)
	{

		GameObject go = CreateItem ("ElvesTutorial/Canvas");
		go.transform.SetParent (obj.transform);
		go.name = "ElvesCanvas";
	}
	public GameObject CreateItem(string Phat){
		
		Object o = Resources.Load (Phat);
		GameObject g=(GameObject)GameObject.Instantiate (o);
		return g;
	}
}
