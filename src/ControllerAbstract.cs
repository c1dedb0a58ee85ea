/*
 * Contract for message controllers: subclasses subscribe in Start and unsubscribe in End.
 */
using UnityEngine;

public abstract class ControllerAbstract
{
	public abstract void Start();
	public abstract void End();
}
