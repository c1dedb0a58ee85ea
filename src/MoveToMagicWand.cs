using DG.Tweening;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 魔法棒: carries cards away and back. A card given to addItem keeps its place, flash flies the
/// cards to a target (the "Photo" point under the camera) and moveBack brings them home again. The
/// wand itself (made by Init) runs along interpolationChain, the "MagicWand" points of the cards a
/// gather passes (MoveTowards).
/// </summary>
public class MoveToMagicWand : MonoBehaviour
{
    /// <summary>
    /// 插值链: the points the wand passes, in order.
    /// </summary>
    public List<Transform> interpolationChain = new List<Transform>();
    //魔法棒的速度
    public float speed = 30f;
    //飞行时间
    public float flashTime = 0.5f;

    private GameObject wand;
    private int chainIndex = 0;
    private bool isMove = false;

    private List<GameObject> itemList = new List<GameObject>();
    private List<Vector3> positionList = new List<Vector3>();
    private List<Quaternion> rotationList = new List<Quaternion>();

    /// <summary>
    /// Makes the wand, an empty object named name under this one, and returns it.
    /// </summary>
    public GameObject Init(string name)
    {
        wand = new GameObject(name);
        wand.transform.parent = transform;
        wand.transform.localPosition = Vector3.zero;
        return wand;
    }

    public GameObject Wand
    {
        get { return wand; }
    }

    /// <summary>
    /// True once the wand has passed every point of the chain.
    /// </summary>
    public bool IsEnd
    {
        get { return !isMove && chainIndex >= interpolationChain.Count; }
    }

    /// <summary>
    /// Sets the wand going along the chain, from the first point it has not passed yet.
    /// </summary>
    public void MoveTowards()
    {
        if (wand == null)
        {
            Init("MagicWand");
        }
        isMove = true;
    }

    void Update()
    {
        if (!isMove)
            return;
        if (chainIndex >= interpolationChain.Count)
        {
            isMove = false;
            return;
        }
        Transform point = interpolationChain[chainIndex];
        if (point == null)
        {
            chainIndex++;
            return;
        }
        wand.transform.position = Vector3.MoveTowards(wand.transform.position, point.position, speed * Time.deltaTime);
        if (Vector3.Distance(wand.transform.position, point.position) < 0.01f)
        {
            chainIndex++;
        }
    }

    /// <summary>
    /// Takes a card on; where it stands now is where moveBack brings it.
    /// </summary>
    public void addItem(GameObject obj)
    {
        itemList.Add(obj);
        positionList.Add(obj.transform.position);
        rotationList.Add(obj.transform.rotation);
    }

    /// <summary>
    /// Flies the cards taken on to the target; callback runs when they are there.
    /// </summary>
    public void flash(GameObject target, Callback callback)
    {
        int count = itemList.Count;
        if (count == 0)
        {
            callback();
            return;
        }
        for (int i = 0; i < itemList.Count; i++)
        {
            itemList[i].transform.DORotateQuaternion(target.transform.rotation, flashTime);
            itemList[i].transform.DOMove(target.transform.position, flashTime).OnComplete(() =>
            {
                count--;
                if (count == 0)
                    callback();
            });
        }
    }

    /// <summary>
    /// Flies the cards back to where they stood when taken on; callback gets them once they are
    /// all there, and the wand lets them go.
    /// </summary>
    public void moveBack(Callback<List<GameObject>> callback)
    {
        List<GameObject> list = new List<GameObject>(itemList);
        int count = list.Count;
        for (int i = 0; i < list.Count; i++)
        {
            list[i].transform.DORotateQuaternion(rotationList[i], flashTime);
            list[i].transform.DOMove(positionList[i], flashTime).OnComplete(() =>
            {
                count--;
                if (count == 0)
                    callback(list);
            });
        }
        itemList.Clear();
        positionList.Clear();
        rotationList.Clear();
        if (list.Count == 0)
            callback(list);
    }
}
