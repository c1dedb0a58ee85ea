/*
 * An abstract base that each IS_ state derives from, requiring startState and endState.
 */
using UnityEngine;

public abstract class ItemStoryStateConrtoller : MonoBehaviour {
	public abstract void endState();
	public abstract void startState();
}
