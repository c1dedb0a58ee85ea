using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 魔法棒队伍: the cards a gather takes (ActionFlyManyPhoto). Each card joining is taken on by the
/// MoveToMagicWand beside it, so moveBack brings it home; moveToMagicWandList moves the camp after
/// the wand.
/// </summary>
public class moveToMagicWandListCamp : MonoBehaviour
{
    public List<ItemStory> campList = new List<ItemStory>();

    public void AddList(ItemStory item)
    {
        if (campList.Contains(item))
            return;
        campList.Add(item);
        GetComponent<MoveToMagicWand>().addItem(item.gameObject);
    }
}
