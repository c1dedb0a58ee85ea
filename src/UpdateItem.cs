/*
 * Declares an empty MonoBehaviour; attaching it adds no behaviour.
 */
using UnityEngine;
using EvteTia;

public class UpdateItem : MonoBehaviour
{
}
