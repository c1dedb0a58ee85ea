using UnityEngine;

/// <summary>
/// A layout made with the grid editor (the prefabs under Photo/GridEditor): its children are the
/// places of the layout, in order. Find_configA holds the 20 places of the first ring, Find_configB
/// the 5 places around one GPS dot.
/// </summary>
public class Find_Item_Config : MonoBehaviour
{
    /// <summary>
    /// The place of the index-th photo of the layout, in the layout's parent space.
    /// </summary>
    public Vector3 getNext(int index)
    {
        return transform.GetChild(index).localPosition;
    }
}
