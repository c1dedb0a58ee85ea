/*
 * Picks random textures for a photo mesh: SetTexture sets the main texture and SetFeame sets the
 * second material's texture, each drawn from a public array.
 */
using UnityEngine;

public class photoFrameTextrue : MonoBehaviour {
    public Texture2D[] textuteArry;
    public Texture2D[] FeametextuteArry;
    public Texture2D[] textuteArryC;
    void Start () {
	    
	}

    void Update() {
    }
    public void SetTexture() {
        if (textuteArry.Length != 0) {
            // The integer Random.Range excludes its maximum, so the index is always valid for this
            // non-empty array.
            int ii = Random.Range(0, textuteArry.Length);
            GetComponent<Renderer>().material.mainTexture = textuteArry[ii];
        }
        // This runs after the general pick, so under a root object named C the choice from
        // textuteArryC replaces it.
        if (transform.parent.GetComponent<ItemStory>().rootObj.name == "C") {
            int ii = Random.Range(0, textuteArryC.Length);
            GetComponent<Renderer>().material.mainTexture = textuteArryC[ii];
        }

    }

    public void SetFeame() {
        // Nothing changes when the frame array is empty.
        if (FeametextuteArry.Length != 0) {
            int ii = Random.Range(0, FeametextuteArry.Length);
            GetComponent<MeshRenderer>().materials[1].mainTexture = FeametextuteArry[ii];
        }
    }

    void OnWillRenderObject() { 
    
    }
}
