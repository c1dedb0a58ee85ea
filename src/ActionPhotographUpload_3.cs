using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The upload of a photo just taken (the ItemData version of ActionPhotographUpload). ItemManager
/// adds it to PhotoScene and hands it each photo waiting under the camera; a slide upwards sends
/// the oldest flying (IS_PotoUpMove) to its place among the first ring's photos, and once none is
/// left the manager goes back to waiting.
/// </summary>
public class ActionPhotographUpload_3 : MonoBehaviour
{
    /// <summary>
    /// Screen speed (pixels per second) to flight speed: a slide of 1200 gives the top speed.
    /// </summary>
    private readonly float SPEED_SCALE = 0.1f;

    private Queue<ItemData> m_itemDatas = new Queue<ItemData>();
    private Vector2 m_speed;

    public void StartPhotographUpload(ItemData tmpItemData)
    {
        m_itemDatas.Enqueue(tmpItemData);
        m_speed = Vector2.zero;
    }

    /// <summary>
    /// Keeps the slide's speed while it moves; when it ends going upwards, the photo is sent.
    /// </summary>
    public void ActionOnDrag(Vector2 speed, ElviLorInputEvent.DragState tmpDragState)
    {
        if (m_itemDatas.Count == 0)
        {
            return;
        }
        if (tmpDragState != ElviLorInputEvent.DragState.End)
        {
            m_speed = speed;
            return;
        }
        if (m_speed.y <= 0)
        {
            return;
        }

        ItemData tmpItemData = m_itemDatas.Dequeue();
        ItemManager itemManager = PhotoScene.Instance.itemManager;
        // The place is in PhotoScene's space; the flight goes in world space.
        Vector3 targetPoint = transform.TransformPoint(itemManager.GetPhotoVector(tmpItemData));
        tmpItemData.ItemGameObject.transform.SetParent(transform);

        IS_PotoUpMove potoUpMove = tmpItemData.ItemGameObject.AddComponent<IS_PotoUpMove>();
        potoUpMove.startState(tmpItemData);
        potoUpMove.SetStartRun(m_speed.magnitude * SPEED_SCALE, ElviLorManager.instance.camera.transform.forward, targetPoint, Quaternion.identity);

        if (m_itemDatas.Count == 0)
        {
            itemManager.SetItemManagerState(ItemManagerState.MANAGER_WAIT);
            ElviLorManager.instance.ShowNativeUi(true);
        }
    }
}
