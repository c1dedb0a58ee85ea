/*
 * Positions photo items in the scene. Ring 1 items go into a queue capped at 20 and take slot
 * positions from layout A in queue order. Ring 2 and 3 items are grouped under a dot derived from
 * their GPS, with up to five per dot; each gets a layout B slot offset and a random height. Newly
 * placed items collect in AppearList, which AppearItem plays one after another. DeleteData and
 * DeleteItem undo this bookkeeping and also drop the item from the item manager's dictionary.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;


public class LayoutManager{

	/// <summary>
	/// Ring 1 items in arrival order, at most 20. Index 0 is the oldest.
	/// </summary>
	List<ItemData>AdataList = new List<ItemData> ();
	/// <summary>
	/// Keyed by the dot position SposeDotManager.CreationDot returns, so a lookup only hits when
	/// the same Vector3 is computed again.
	/// </summary>
	Dictionary<Vector3,SposeDot>DotDictionary = new Dictionary<Vector3, SposeDot> ();
	List<ItemData>AppearList =  new List<ItemData> ();

	private GameObject LayoutGameObject;

	public Find_Item_Config m_Find_Item_ConfigA ;
	Find_Item_Config m_Find_Item_ConfigB;

	int BCount;

	public LayoutManager(GameObject obj)
	{
		// Both layout prefabs are instantiated under obj; LayoutGameObject is left pointing at the
		// B layout.
		m_Find_Item_ConfigA = CreatLayout ("Find_configA",obj);
		m_Find_Item_ConfigB = CreatLayout ("Find_configB",obj);
	}


	public void DispatachData(ItemData tmpItemData,int LoadID)
	{
	  // Items without a GameObject are skipped. LoadID 1 uses layout A, 2 and 3 both use dots, and
	  // any other value does nothing.
	  if(tmpItemData.ItemGameObject == null)
		{
			return;
		}


		switch (LoadID) {
		
		case 1:
			AddItemA(tmpItemData,LoadID);
			break;
		case 2:
			AddItemB(tmpItemData,LoadID);
            break;

        case 3:
            AddItemB(tmpItemData, LoadID);
              break;
		default:
			break;
		}
	}

	public void AddItemA(ItemData tmpItemData,int LoadID, bool isUpdate = false,bool isPhotoUp = false)
	{
		AddAdataQueue (tmpItemData);
		// A zero DOtVector3 marks an item as queue-placed; DeleteData checks this to pick its
		// removal path.
		tmpItemData.DOtVector3 = Vector3.zero;

		if (!isUpdate) {
			// The slot index is the new item's index in the queue, so the third queued item takes
			// slot 2 of layout A.
			Vector3 tmp = GetPos ( LoadID, AdataList.Count - 1);

			// With isPhotoUp only ObjectPosition is recorded, and the caller moves the transform
			// itself.
			if(!isPhotoUp)
			{
				tmpItemData.ItemGameObject.transform.localPosition = tmp;
			}

			tmpItemData.ObjectPosition = tmp;
			AppearList.Add (tmpItemData); 
		} else {
			Vector3 tmp = GetPos ( LoadID, AdataList.Count -1 );
			
			tmpItemData.ObjectPosition = tmp;
			// On update the item is tweened to its slot over 0.5 s instead of snapped, and it is
			// not queued to appear again.
			tmpItemData.Ring =1;
			tmpItemData.ItemMove(tmp,0.5f);
		}
	}

	public void AddAdataQueue(ItemData tmpItemData)
	{
		if (AdataList.Count >= 20) {
			return;
		}
		AdataList.Add (tmpItemData);
	}

	public Vector3 GetAPosition()
	{
		// Requires at least one queued item; it returns the oldest item's current local position.
		ItemData tmpItemData = AdataList[0];
		return tmpItemData.ItemGameObject.transform.localPosition;
	}

	public void DeleteItem(int i=0)
	{
		if (AdataList.Count != 0) {
			// i defaults to 0, which removes the oldest item.
			ItemData tmpItemData = AdataList [i];

			AdataList.RemoveAt (i);
			PhotoScene.Instance.itemManager.RemoveItemDictinary(tmpItemData.nid);
		}
	}

	public Vector3 GetPhotoVector(ItemData tmpItemData)
	{
		// With a full queue the oldest item is evicted and the new item inherits its recorded
		// position, reusing the slot. Otherwise the item is appended as in AddItemA without moving
		// its transform.
		if (AdataList.Count >= 20) {
			ItemData tmpAItemData = AdataList [0];
			Vector3 tmpV3 = tmpAItemData.ObjectPosition;
			DeleteItem ();
			AddAdataQueue(tmpItemData);
			tmpItemData.ObjectPosition = tmpV3;
			return tmpV3;
		}else{

		AddItemA (tmpItemData,1, false, true);		
		}
		return tmpItemData.ObjectPosition;
	}


	public Vector3 GetPos(int LoadId,int count)
	{
		// LoadId 1 reads layout A, any value of 2 or more reads layout B, and anything lower
		// yields Vector3.zero. count selects the slot.
		if (LoadId == 1) {
			return m_Find_Item_ConfigA.getNext (count);
		} else if(LoadId >=2){
            return m_Find_Item_ConfigB.getNext (count);
        }
		return Vector3.zero;
	}

	public void AddItemB(ItemData tmpItemData,int LoadID,bool isUpdate = false)
	{
		// Items whose GPS maps to the same dot share one SposeDot. Its count is both the number of
		// items there and the next layout B slot, so the third item at a dot gets slot 2 and count
		// becomes 3.
		Vector3 tmpV3 =  SposeDotManager.CreationDot (tmpItemData.itemGpsN, tmpItemData.itemGpsE);
		Vector3 subV3 = Vector3.zero;
		SposeDot tmpSposeDot = FindDot (tmpV3);
		if (tmpSposeDot == null) {
			tmpSposeDot = new SposeDot ();
			tmpSposeDot.dotPosinion = tmpV3;

			subV3 = GetPos ( LoadID, tmpSposeDot.count);

			tmpSposeDot.count++;
			DotDictionary.Add(tmpV3,tmpSposeDot);
		} else {
            // A dot holding five items accepts no more. The item is rotated and removed from the
            // item manager's dictionary without being positioned.
            if (tmpSposeDot.count >= 5)
            {
                tmpItemData.AddRotation();
                PhotoScene.Instance.itemManager.RemoveItemDictinary(tmpItemData.nid);
                return;
            }
			subV3 = GetPos ( LoadID, tmpSposeDot.count);

			tmpSposeDot.count++;
		}

		// Random.Range with ints excludes the maximum, giving 8 to 14. For example, dot (10,0,5),
		// a roll of 9 and slot (1,2,0) give (11,11,5).
		int randCoun = UnityEngine.Random.Range (8, 15);
		
		// DOtVector3 is stored before the height is added, so it still matches the dictionary key
		// used by DeleteData.
		tmpItemData.DOtVector3 = tmpV3;
		tmpV3.y= tmpV3.y+randCoun;
		Vector3 nxtv3 = new Vector3 (tmpV3.x + subV3.x, tmpV3.y + subV3.y, tmpV3.z + subV3.z);
		tmpItemData.ObjectPosition = nxtv3;

		if(!isUpdate)
		{
			tmpItemData.ItemGameObject.transform.localPosition = nxtv3;
			AppearList.Add (tmpItemData); 
		}else{
			tmpItemData.ObjectPosition = nxtv3;
			tmpItemData.ItemMove(nxtv3,0.5f);
		}
	}

	void AddDotDictionary(Vector3 tmpv3,SposeDot tmpSposeDot)
	{
		tmpSposeDot.count++;
		DotDictionary.Add(tmpv3,tmpSposeDot);

	}

	public void UPdateItem(ItemData tmpItemData,int ring)
	{
		switch (ring) {
			
		case 1:
			AddItemA(tmpItemData,ring,true);
			break;
		case 2:
			AddItemB(tmpItemData,ring,true);
            break;

        case 3:
            AddItemB(tmpItemData, ring, true);
              break;

        default:
                break;
		}
	}
	
	public void ClearDotData()
	{
		// AppearList is left untouched here.
		DotDictionary.Clear ();
		AdataList.Clear ();
	}
	
	public void DeleteData(ItemData tmpItemData)
	{
		// Queue items are found by nid and removed. Dot items decrement their dot's count, and an
		// empty dot is removed so the next item there starts again at slot 0.
		if (tmpItemData.DOtVector3 == Vector3.zero) {
			for (int i=0; i<AdataList.Count; i++) {
				if (AdataList [i].nid == tmpItemData.nid) {
					DeleteItem (i);
					return;
				}
			}
		}else{
			Vector3 v3 = tmpItemData.DOtVector3;
			SposeDot tmpSposeDot = FindDot(v3);
			tmpSposeDot.count -- ;

			PhotoScene.Instance.itemManager.RemoveItemDictinary(tmpItemData.nid);

			if(tmpSposeDot.count == 0)
			{
				DotDictionary.Remove(v3);
			}
		}	 
	}

	public void MoveCallBack()
	{

	}
	
	SposeDot FindDot(Vector3 tmpVector)
	{
		if (DotDictionary.ContainsKey (tmpVector)) {
			return DotDictionary[tmpVector];
		}else {
			return null;
		}
	}
	
	private Find_Item_Config CreatLayout(string Name,GameObject obj)
	{
		// Loads a prefab from Resources under Photo/GridEditor; the prefab must carry a
		// Find_Item_Config component.
		Object alayoutA =  Resources.Load("Photo/GridEditor/"+Name);
		LayoutGameObject = (GameObject)UnityEngine.Object.Instantiate (alayoutA);
		LayoutGameObject.name = "Layout"+Name;
		LayoutGameObject.transform.SetParent (obj.transform);
		return LayoutGameObject.GetComponent<Find_Item_Config> ();
	}

	/// <summary>
	/// Coroutine that rotates and plays the entry for each pending item 0.2 s apart, then clears
	/// the list.
	/// </summary>
	public IEnumerator AppearItem()
	{

		for(int i=0;i < AppearList.Count;i++)
		{
			AppearList[i].AddRotation();
			AppearList[i].PhotoEnter();		
			yield return new WaitForSeconds(0.2f);
		}
		AppearList.Clear ();

		// After all items appear, the manager returns to wait unless it is in the photograph or
		// photo state.
		if (PhotoScene.Instance.itemManager.GetItemManagerState () != ItemManagerState.MANAGET_PHOTOGRAPH && PhotoScene.Instance.itemManager.GetItemManagerState () != ItemManagerState.MANAGER_PHOTOSTATE) {
			PhotoScene.Instance.itemManager.SetItemManagerState(ItemManagerState.MANAGER_WAIT);
		}
	}
}
