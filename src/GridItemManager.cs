using DG.Tweening;
using UnityEngine;

/// <summary>
/// Declares no members, so it adds nothing beyond MonoBehaviour.
/// </summary>
public class GridItemManager : MonoBehaviour {

}
