/*
 * Test hooks that drive the native bridge and return flown-out photos to the grid. sss sends one
 * native message chosen by AnID and resets AnID to 0. rrr and ShoujiFanhui bring photos back after
 * single-photo or many-photo flights, restoring their state, alpha and parent cell. The static
 * Instance is set in Start.
 */
using UnityEngine;
using System.Collections.Generic;
using EvteTia;

public class test001 : MonoBehaviour
{
    public int AnID = 0;
    private static test001 instance;
    public static test001 Instance
    {
        get
        {
            return instance;
        }
    }
    // Use this for initialization
    void Start()
    {
        instance = this;
        AnID = 0;
    }

    // Update is called once per frame
    void Update()
    {

    }
    public void sss()
    {
        // AnID 1 asks the native side for the many-photo action, AnID 2 sends the current story
        // and its screen position, and any other value sends nothing.
        if (AnID == 1)
        {
            SkyNativeManager.Instance.Native_CallJson("ActionFlyManyPhoto");
            AnID = 0;
            MSDebug.Log("f发送ActionFlyManyPhoto");
        }
        if (AnID == 2)
        {
            Vector2 v2temp = Vector2.zero;
            // Among the camera's children tagged photo, the last one found sets the screen
            // position; with none, it stays (0, 0).
            foreach (Transform iter in SkySceneManager.Instance.MainCamera.transform)
            {
                if (iter.tag == "photo")
                {
                    v2temp = SkySceneManager.Instance.MainCamera.WorldToScreenPoint(iter.gameObject.transform.position);
                }
            }
            SkyNativeManager.Instance.Native_CallJson("Scene_FlyOnePhoto", "storyInfo", ActionFlyOnePhoto.Instance._jsonData, v2temp.x.ToString(), v2temp.y.ToString());
            AnID = 0;
        }
    }
    public void rrr()
    {
        UIMainPlanManager.Instance.ButtonGameObject.SetActive(false);
        // Hides the button and has the wand move its items back; the callback restores each item.
        SkySceneManager.Instance.IteMmanager.GetComponent<MoveToMagicWand>().moveBack(delegate(List<GameObject> listobj)
       {
           for (int i = 0; i < listobj.Count; i++)
           {
               // Each item runs in its own try, so a failure is logged and the rest still return.
               try
               {
                   (listobj[i].transform).GetComponent<ItemStory>().SetState<IS_Stay>();
                   // The end-fly-one event and the IMS_Stay state are set once per item, not once
                   // per call.
                   Messenger.Broadcast(SceneEventConfig.EVENT_END_FLY_ONE);
                   SetColor((listobj[i].transform).gameObject);
                   ItemStoryManager.Instance.SetState<IMS_Stay>();
                   // An item without an Animator gets one, using the Phototemp controller loaded
                   // from Resources.
                   if (listobj[i].GetComponent<Animator>() == null)
                   {
                       Animator _an = (listobj[i].transform).gameObject.AddComponent<Animator>();
                       _an.runtimeAnimatorController = Resources.Load ("Phototemp") as RuntimeAnimatorController;
                   }
               }
               catch (System.Exception e)
               {
                   MSDebug.Log("eeeeeeeeeeeeeeeeeeee" + e);
               }
              
           }
           // Sent once, after every item has been handled.
           SkyNativeManager.Instance.Native_Call( "Scene_Controlui", "value", "1");
       });
    }
    /// <summary>
    /// Copies the alpha of ItemStory.colorA onto the Left and Down children and onto their
    /// PhotoFrame child, keeping the RGB values, then moves the photo back under its cell.
    /// </summary>
    void SetColor(GameObject obj)
    {
        foreach (Transform iter in obj.transform)
        {
            if (((iter.gameObject).name)=="Left")
            {
                Color _colr=iter.GetComponent<Renderer>().material.color;
                iter.GetComponent<Renderer>().material.color = new Color(_colr.r,_colr.g,_colr.b, obj.GetComponent<ItemStory>().colorA.a);
                _colr = ((iter.transform.FindChild("PhotoFrame")).GetComponent<Renderer>().material.color);
                (iter.transform.FindChild("PhotoFrame")).GetComponent<Renderer>().material.color = new Color(_colr.r, _colr.g, _colr.b, obj.GetComponent<ItemStory>().colorA.a);
            }
            if (((iter.gameObject).name) == "Down")
            {
                Color _colr = iter.GetComponent<Renderer>().material.color;
                iter.GetComponent<Renderer>().material.color = new Color(_colr.r, _colr.g, _colr.b, obj.GetComponent<ItemStory>().colorA.a);
                _colr = ((iter.transform.FindChild("PhotoFrame")).GetComponent<Renderer>().material.color);
                (iter.transform.FindChild("PhotoFrame")).GetComponent<Renderer>().material.color = new Color(_colr.r, _colr.g, _colr.b, obj.GetComponent<ItemStory>().colorA.a);
            }
        }
        obj.transform.parent = (obj.GetComponent<ItemStory>().rootObj).transform;
    }
    public void ShoujiFanhui()
    {
        // Listeners hear the end event before the button and the camera's Particle child are
        // hidden and the gather-back starts.
        Messenger.Broadcast(SceneEventConfig.EVENT_END_FLY_MANY_PHOTO);
        UIMainPlanManager.Instance.ButtonGameObject.SetActive(false);
        (SkySceneManager.Instance.MainCamera.transform.FindChild("Particle")).gameObject.SetActive(false);
        ItemStoryManager.Instance.GetComponent<ActionFlyManyPhoto>().Gatherback();
    }
}
