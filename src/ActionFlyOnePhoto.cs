/*
 * Flies one tapped photo card toward the camera and then brings up the tip button's animation.
 * AddItem records the tapped card and its holder, hides the guide and gesture UI and sends
 * "Scene_Controlui" with value "0" to the native side. It then moves the holder under the scene
 * camera and starts MoveToMagicWand.flash with moveToCallback as the completion callback.
 * moveToCallback sizes and plays the button image, and UIanimator clears the drag flag that
 * AddItem set. Instance is only assigned in Start, so it stays null until this component has
 * started.
 */
using DG.Tweening;
using EvteTia;
using UnityEngine;
using UnityEngine.UI;

    public class ActionFlyOnePhoto:MonoBehaviour{
    private static ActionFlyOnePhoto instance;
    public static ActionFlyOnePhoto Instance
    {
        get { return instance; }
    }
    int p;
       
    MoveToMagicWand moveToMagicWand;
    GameObject itemgamneObj;
    ItemStory find_Item;
    GameObject patntObj;
    void Start()
   {
       instance = this;
   }

   public string _jsonData = string.Empty;
   string ss = string.Empty;
   /// <summary>
   /// 一张照片飞行
   /// </summary>
   /// <param name="obj"></param>
   public void AddItem(GameObject obj)
   {
       SkyNativeManager.Instance.Native_Call("Scene_Controlui", new string[] { "value", "0" });

       UIMainPlanManager.Instance.ButtonGameObject.SetActive(true);
       SkySceneManager.Instance.GuideCanvas.SetActive(false);
       ItemStoryManager.Instance.Gestures.SetActive(false);
       // Grandparent of the tapped object; the tapped object's parent is the holder that carries
       // ItemStory.
       patntObj = obj.transform.parent.gameObject.transform.parent.gameObject;
       itemgamneObj = obj;
       moveToMagicWand = ItemStoryManager.Instance.IteMmanager.GetComponent<MoveToMagicWand>();
       find_Item = obj.transform.parent.gameObject.GetComponent<ItemStory>();
       obj.transform.FindChild("BoderGlow").gameObject.SetActive(false);

       UIMainPlanManager.Instance.UItishi.transform.FindChild("ButtonGameObject").GetComponent<test001>().AnID = 2;
       // Public copy of the flying card's story JSON, read from the holder's ItemStory.
       _jsonData = find_Item.gameObject.GetComponent<ItemStory>().Story._datajson;
       // The card is reset to its holder's origin before the holder itself is moved under the
       // camera at the next steps.
       obj.transform.localPosition = Vector3.zero;
       moveToMagicWand.addItem(find_Item.gameObject);
       // Parenting the holder to the scene camera makes the card follow the view while it flies.
       obj.transform.parent.gameObject.transform.parent = SkySceneManager.Instance.Camera.transform;
       moveToMagicWand.flash(SkySceneManager.Instance.MainCamera.transform.FindChild("Photo").gameObject, moveToCallback);
       // Istouming stays true from here until UIanimator clears it once the flight has finished.
       obj.GetComponent<ItemDrag>().Istouming = true;
       // Stores the card's current material colour on the holder's colorA before any fading
       // changes it.
       obj.transform.parent.GetComponent<ItemStory>().colorA = itemgamneObj.GetComponent<Renderer>().material.color;
   }

    public void moveToCallback() {
        GameObject ui=UIMainPlanManager.Instance.UItishi;
        ui.transform.FindChild("ButtonGameObject").GetComponent<Animator>().enabled = true;
        ui.transform.FindChild("ButtonGameObject").transform.FindChild("Image").gameObject.SetActive(true);
        // The image size depends on the card: a card named "Left" gets 750 by 575, any other card
        // 438 by 575.
        if (itemgamneObj.name == "Left")
        {
            ui.transform.FindChild("ButtonGameObject").transform.FindChild("Image").GetComponent<RectTransform>().sizeDelta = new Vector2(750, 575); ;
        }
        else 
        {
            ui.transform.FindChild("ButtonGameObject").transform.FindChild("Image").GetComponent<RectTransform>().sizeDelta = new Vector2(438, 575);
        }
        
        ui.transform.FindChild("ButtonGameObject").GetComponent<Animator>().Play("temp2");
        UIanimator();
    }

    void SetColor() {
        // Each call lowers the alpha of both the card and its PhotoFrame child by 0.1, then
        // reschedules itself 0.1 s later while the card's alpha is still above 0.6; from an alpha
        // of 1 that is about four calls, roughly 0.4 s.
        itemgamneObj.GetComponent<Renderer>().material.color = new Color(itemgamneObj.GetComponent<Renderer>().material.color.r, itemgamneObj.GetComponent<Renderer>().material.color.g, itemgamneObj.GetComponent<Renderer>().material.color.b, itemgamneObj.GetComponent<Renderer>().material.color.a - 0.1f);
        itemgamneObj.transform.FindChild("PhotoFrame").GetComponent<Renderer>().material.color = new Color(itemgamneObj.transform.FindChild("PhotoFrame").GetComponent<Renderer>().material.color.r, itemgamneObj.transform.FindChild("PhotoFrame").GetComponent<Renderer>().material.color.g, itemgamneObj.transform.FindChild("PhotoFrame").GetComponent<Renderer>().material.color.b, itemgamneObj.transform.FindChild("PhotoFrame").GetComponent<Renderer>().material.color.a - 0.1f);
        if (itemgamneObj.GetComponent<Renderer>().material.color.a <= 0.6f) { }
        else {
            Invoke("SetColor", 0.1f);
        }
    }

   public void UIanimator() {
       // Clears the flag set in AddItem, then runs SetParent 0.1 s later through Invoke by name.
       itemgamneObj.GetComponent<ItemDrag>().Istouming = false;
       Invoke("SetParent", 0.1f);
   }

   public void SetParent() {
   }
}
