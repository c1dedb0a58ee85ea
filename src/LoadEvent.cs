/*
 * Numbering starts after UIManager's 3000, so load is 3001 and ceshi is 3002.
 */
using UnityEngine;

public enum LoadEvent
{
    load= (int)ManagerID.UIManager+1,

    ceshi,
}
