/*
 * Runs the gather animation for the found cards. StartAction loads each card in
 * SkySceneManager.Find_item_list into the wand's camp list and interpolation chain, starts the
 * wand moving, shows the hint panel and plays a two-second text-and-particle sequence. When the
 * wand list calls back, the hint panel's children play temp2. Gatherback reverses this: it empties
 * both lists and returns the cards to IS_Stay and the manager to IMS_Stay. Gatherback uses the
 * wand component that StartAction fetches, so StartAction must run first.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class ActionFlyManyPhoto : MonoBehaviour {

    /// <summary>
    /// Set in Start, so Instance stays null until this component's Start has run.
    /// </summary>
    private static ActionFlyManyPhoto instance;
    public static ActionFlyManyPhoto Instance { get { return instance; } }

    public int AcitonCount = 0;// 动画播放的次数
    // photo  id jsonPoto
    public string jsonPoto_Data;// 用于传递物体对象
    public bool IsAction = false;

    private MoveToMagicWand moveToMagicWand;
    private List<string> datalist;
    /// <summary>
    /// Ends up holding the MagicWand object of the last card the loop below reaches.
    /// </summary>
    public GameObject tempObj;

    private void Start()
    {
        instance =this;
        IsAction = true;
        
    }
    // Update is called once per frame
    void Update()
    {
        
    }

    public void StartAction()
    {
        moveToMagicWand = ItemStoryManager.Instance.IteMmanager.GetComponent<MoveToMagicWand>();
        datalist = new List<string>();
        SkySceneManager.Instance.MainCamera.transform.FindChild("Particle").gameObject.SetActive(true);
        AcitonCount = 0;
        jsonPoto_Data = string.Empty;

        UIMainPlanManager.Instance.UItishi.transform.FindChild("ButtonGameObject").GetComponent<test001>().AnID = 1;
        List<ItemStory> listt = SkySceneManager.Instance.Find_item_list;

        for (int i = 0; i < listt.Count; i++)
        {
            ItemStoryManager.Instance.IteMmanager.GetComponent<moveToMagicWandListCamp>().AddList(listt[i]);
        }

        // The callback is wired before any card is chained or moved, so moveToCallback is in place
        // before movement begins.
        ItemStoryManager.Instance.IteMmanager.GetComponent<moveToMagicWandList>().call = moveToCallback;
        EvteTia.SkyNativeManager.Instance.Native_Call("Scene_Controlui",
            new string[] { "value", 5.ToString() });
      
        for (int i = 0; i < SkySceneManager.Instance.Find_item_list.Count; i++)
        {
            Transform itemobj = ((ItemStory)SkySceneManager.Instance.Find_item_list[i]).gameObject.transform.FindChild("MagicWand");

            if (itemobj == null)
            {
                // A card without a MagicWand child ends the whole method here. The cards after it
                // are not chained, and the guide, hint panel and text steps below never run.
                return;
            }
            moveToMagicWand.interpolationChain.Add(itemobj);
            // MoveTowards is called after each Add. With three cards it runs three times, on a
            // chain of one, two, then three points.
            moveToMagicWand.MoveTowards();
            tempObj = itemobj.gameObject;
            
        }
        //新玩家引导按钮播放关闭动画官家
        UIMainPlanManager.Instance.CloseNewGuide();
        UIMainPlanManager.Instance.UItishi.SetActive(true);
        // The hint panel is shown while its button child stays hidden.
        UIMainPlanManager.Instance.UItishi.transform.FindChild("ButtonGameObject").gameObject.SetActive(false);
         
        UIMainPlanManager.Instance.InitGuide();
        // Started by name. At one second the text appears and the camera particles turn off; at
        // two seconds the text hides again.
        StartCoroutine("TextLoing");
    }
    IEnumerator TextLoing()
    {
        yield return new WaitForSeconds(1.0f);
        UIMainPlanManager.Instance.UItishi.transform.FindChild("Text").gameObject.SetActive(true);
        SkySceneManager.Instance.MainCamera.transform.FindChild("Particle").gameObject.SetActive(false);
        yield return new WaitForSeconds(1.0f);
        UIMainPlanManager.Instance.UItishi.transform.FindChild("Text").gameObject.SetActive(false);
    }
   
    public void moveToCallback()
    { 
        GameObject go = UIMainPlanManager.Instance.UItishi;
        foreach (Transform item in go.transform)
        {
            // Each direct child of the hint panel is expected to carry an Animator.
            Animator a =item.GetComponent<Animator>();
            a.Play("temp2");
        }
    }

    /// <summary>
    /// 收集返回: the gathered cards leave the wand's camp and fly home, where they rest again, and
    /// the album is idle once more (test001.ShoujiFanhui).
    /// </summary>
    public void Gatherback()
    {
        // Both lists are emptied before moveBack, so a later StartAction fills them from nothing.
        ItemStoryManager.Instance.IteMmanager.GetComponent<moveToMagicWandListCamp>().campList.Clear();
        moveToMagicWand.interpolationChain.Clear();
        moveToMagicWand.moveBack(delegate (List<GameObject> listobj)
        {
            for (int i = 0; i < listobj.Count; i++)
            {
                listobj[i].GetComponent<ItemStory>().SetState<IS_Stay>();
            }
            ItemStoryManager.Instance.SetState<IMS_Stay>();
            EvteTia.SkyNativeManager.Instance.Native_Call("Scene_Controlui", "value", "1");
        });
    }

    public void BackAction()
    {
        // Only logs the found card names; an empty list logs once and returns.
        List<ItemStory> itemlist = SkySceneManager.Instance.Find_item_list;

        if (itemlist.Count == 0)
        {
            Debug.Log("find_item kong");
            return;
        }
        for (int i = 0; i < itemlist.Count; i++)
        {
            Debug.Log(itemlist[i].gameObject.name);

        }
    }


}
