using UnityEngine;

/// <summary>
/// Moves the camp (moveToMagicWandListCamp) after the wand (MoveToMagicWand): each card follows
/// the wand, and once the wand has passed its whole chain and every card has reached it, call runs
/// once.
/// </summary>
public class moveToMagicWandList : MonoBehaviour
{
    public Callback call;
    //队伍的速度
    public float speed = 20f;

    void Update()
    {
        MoveToMagicWand wand = GetComponent<MoveToMagicWand>();
        moveToMagicWandListCamp camp = GetComponent<moveToMagicWandListCamp>();
        if (wand == null || camp == null || wand.Wand == null || camp.campList.Count == 0)
            return;
        bool arrive = true;
        foreach (ItemStory item in camp.campList)
        {
            item.transform.position = Vector3.MoveTowards(item.transform.position, wand.Wand.transform.position, speed * Time.deltaTime);
            if (Vector3.Distance(item.transform.position, wand.Wand.transform.position) > 0.01f)
                arrive = false;
        }
        if (arrive && wand.IsEnd && call != null)
        {
            Callback c = call;
            call = null;
            c();
        }
    }
}
