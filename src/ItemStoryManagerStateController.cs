/*
 * Base for manager states, each of which supplies an entry step and an exit step.
 */
using UnityEngine;

public abstract class ItemStoryManagerStateController : MonoBehaviour
{
    public abstract void startState();
    public abstract void endState();
}
