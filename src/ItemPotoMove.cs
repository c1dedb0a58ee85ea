/*
 * An empty marker component; IS_potoMove2 adds it on start and destroys it on end.
 */
using UnityEngine;

public class ItemPotoMove : MonoBehaviour {
    public ItemPotoMove() { }
}
