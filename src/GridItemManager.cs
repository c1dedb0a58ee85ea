using DG.Tweening;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The cards of one grid cell ("A", "B" or "C", made by DsposeData): each card added becomes a
/// child of the cell and moves to its place on a ring round the cell's centre (IS_UpdateMove, whose
/// end hands the card to the cell's A/B/C controller).
/// </summary>
public class GridItemManager_1 : MonoBehaviour {

    //网格里的物体
    private List<GameObject> itemList = new List<GameObject>();
    //物体离网格中心的距离
    public float radius = 12f;
    //相邻物体的角度
    public float angle = 40f;

    /// <summary>
    /// Place of the n-th card of this cell, in the cell's space: round the centre, angle degrees
    /// apart, a ring further out every full turn.
    /// </summary>
    Vector3 GetPlace(int n)
    {
        int perRing = Mathf.Max(1, (int)(360 / angle));
        float r = radius * (1 + n / perRing);
        float a = (n % perRing) * angle * Mathf.Deg2Rad;
        return new Vector3(Mathf.Sin(a) * r, 0, Mathf.Cos(a) * r);
    }

    /// <summary>
    /// 添加物体: the card joins this cell and moves to its place.
    /// </summary>
    public void ADDitem(GameObject obj)
    {
        if (!itemList.Contains(obj))
            itemList.Add(obj);
        obj.transform.parent = transform;
        Debug.Log("GridItemManager " + name + " ADDitem " + obj.GetComponent<ItemStory>().Story.nid + " (" + itemList.Count + ")");
        obj.GetComponent<ItemStory>().SetState<IS_UpdateMove>().Move(GetPlace(itemList.IndexOf(obj)));
    }

    /// <summary>
    /// 放入拍照的物体: the uploaded photo joins this cell and flies to its place; callback runs
    /// when it is there.
    /// </summary>
    public void SetPotoItem(GameObject obj, Callback callback)
    {
        itemList.Add(obj);
        obj.transform.parent = transform;
        obj.transform.DOLocalMove(GetPlace(itemList.Count - 1), 1f).OnComplete(new TweenCallback(callback));
    }

    /// <summary>
    /// 删除物体: the card leaves this cell (it goes to the reuse queue).
    /// </summary>
    public void DeleteItem(GameObject obj)
    {
        itemList.Remove(obj);
        if (obj.transform.parent == transform)
            obj.transform.parent = null;
        Debug.Log("GridItemManager " + name + " DeleteItem " + obj.GetComponent<ItemStory>().Story.nid);
    }

    /// <summary>
    /// 清空网格: the cards still here are let go, so they outlive the cell, which is removed.
    /// </summary>
    public void Clear()
    {
        foreach (GameObject obj in itemList)
        {
            if (obj != null && obj.transform.parent == transform)
                obj.transform.parent = null;
        }
        itemList.Clear();
        Destroy(gameObject);
    }
}
