/*
 * Names movement states, numbered by the language from Null at 0 through Back at 7.
 */
using UnityEngine;

public enum ElveMoveState
{
    Null,
    middle,
    Right,
    Left,
    Shate,
    Photos,
    Gather,
    Back,
}
