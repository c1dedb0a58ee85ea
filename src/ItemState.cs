/// <summary>
/// Eight item interaction states, numbered 0 to 7 in declaration order.
/// </summary>
public enum ItemState
{
    ITEM_CLICK,
    ITEM_GATHER,
    ITEM_DRAG,
    ITEM_SCALE,
    ITEM_MOVE,
    ITEM_ROTATION,
    ITEM_WAIT,
    ITEM_INIT
};
