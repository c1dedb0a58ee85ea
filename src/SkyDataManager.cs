using UnityEngine;
using System.Collections.Generic;
/// <summary>
/// 数据管理类
/// </summary>
public class SkyDataManager : MonoBehaviour {
    /// <summary>
    /// Assigned in Awake. Reading Instance before that logs and returns null.
    /// </summary>
    private static SkyDataManager instance;
    /// <summary>
    /// ABC数据请求状态
    /// </summary>
    public ABCrequestState RequestState = ABCrequestState.A;
    /// <summary>
    /// ABC数据缓存
    /// </summary>
    public Dictionary<string, SkyItem> ABCitem = new Dictionary<string, SkyItem>();
    public Dictionary<string, SkyItem> ABCitemDate = new Dictionary<string, SkyItem>();
    //动态缓存
    private List<string> DeleteDate = new List<string>();
    public static SkyDataManager Instance
    {
        get
        {
            if (instance == null)
            {
                Debug.Log("SkyDataManager instance:" + instance);
            }
            return instance;
        }
    }
    void Awake()
    {
        instance = this;
        
    }
	void Update(){
	}
    /// <summary>
    /// 添加动态Item
    /// </summary>
    /// <param name="id">动态ID</param>
    /// <param name="item">动态数据</param>
    public void AddItem(string id, SkyItem item)
    {
        // Any SkyItem that is not a Story throws InvalidCastException. For a duplicate id the
        // first item is kept and later ones are ignored.
        Story Item = (Story)item;
        if (ABCitem.ContainsKey(id))
        {
        }
        else
        {
			//刷新加载UI保障不重复
            ABCitem.Add(id, item);
        }
   }
   //对ABCitem数据按照逻辑进行ABC数据装载
   public void GroupingData()
	{
		//状态标识工作
		foreach (KeyValuePair<string, SkyItem> item in ABCitem)
		{
			Story ItemC =(Story)((SkyItem)item.Value);
			// For an item already known, the stored Story is marked STOY_HAVE and takes the abc
			// value from the new batch. The stored object itself is not replaced.
			if(ABCitemDate.ContainsKey(item.Key))
			{
				Story ItemB =(Story)ABCitemDate[item.Key];
				Story itemA =(Story)item.Value;
				ItemB.stoystate=StoyState.STOY_HAVE;
				ItemB.abc=itemA.abc;
			}
			else
			{
				// A new item is marked STOY_APPEND and added to the known set.
				Story itemA =(Story)item.Value;
				itemA.stoystate=StoyState.STOY_APPEND;
				ABCitemDate.Add(item.Key,item.Value);
			}
		}
        // When no items are known and the UI is not disabled, the native layer is asked to bring
        // the radar back up.
        if (ABCitemDate.Count == 0&&!Distributemessages.Instance.Globalstate.Equals(Scene_UIstate.UI_UNABLE))
        {
			//失去画面请求雷达
            EvteTia.SkyNativeManager.Instance.Native_Call("Scene_Controlui", "value", "3");
        }
		ItemStoryManager.Instance.SetItemObjState(ABCitemDate);
	}
	//删除 B缓存已经删除的数据
	public void DeleteABCitemDate()
	{
		// Items still STOY_DELETE from the last refresh (the latest reply did not list them) are
		// removed, and every item is then set to STOY_DELETE. Removal waits until after the loop
		// because a Dictionary cannot change while it is being enumerated.
		foreach (KeyValuePair<string, SkyItem> item in ABCitemDate)
		{

			Story ItemC =(Story)ABCitemDate[item.Key];
			if(ItemC.stoystate==StoyState.STOY_DELETE)
			{
				DeleteDate.Add(item.Key);
			}
			ItemC.stoystate=StoyState.STOY_DELETE;
		}
		// DeleteDate is emptied once its keys have been removed.
		for(int k=0;k<DeleteDate.Count;k++)
		{
			ABCitemDate.Remove(DeleteDate[k]);
		}
		//删除缓存
		DeleteDate.Clear();
	}
}
