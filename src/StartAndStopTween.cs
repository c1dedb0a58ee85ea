/*
 * Holds one GameObject reference, target, that can be set in the Inspector.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class StartAndStopTween : MonoBehaviour
{   
    public GameObject target;
}
