using UnityEngine;

/// <summary>
/// Distance and alpha limits for fading: 2 to 200 units, alpha 0.5 to 1.
/// </summary>
public class ActionLucency : MonoBehaviour {

    // 最近的缩放距离
    private const float minD = 2;
    //最远的缩放距离
    private const float farthestD = 200f;
    //最小Alpha值
    private const float minA = 0.5f;
    //最大Alpha值
    private const float maxA = 1f;
    
    // Use this for initialization
	void Start () {
	
	}
}
