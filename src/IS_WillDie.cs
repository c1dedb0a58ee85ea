/*
 * On start, has the root object's GridItemManager_1 delete this item and then deactivates it; on
 * end, removes the component.
 */
using UnityEngine;

public class IS_WillDie : ItemStoryStateConrtoller {
    public override void endState() {
        Destroy(GetComponent<IS_WillDie>());
    }

    public override void startState() {
        gameObject.GetComponent<ItemStory>().rootObj.GetComponent<GridItemManager_1>().DeleteItem(gameObject);
        gameObject.SetActive(false);
    }
}
