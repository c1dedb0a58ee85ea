/*
 * Abstract component base whose subclasses receive routed messages in ProcessEvent.
 */
using UnityEngine;

abstract public class MonoBase : MonoBehaviour {

    abstract public void ProcessEvent(MsgBase tmpMsg);
}
