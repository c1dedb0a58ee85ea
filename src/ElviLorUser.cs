/*
 * Holds a user's token and user id, both empty strings by default.
 */
using UnityEngine;

public class ElviLorUser {
	public string token = string.Empty;
	public string userid = string.Empty;
}
