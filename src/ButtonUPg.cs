/*
 * Runs when the upload button is pressed. It hides prompt element 4 and removes the oldest photo
 * card from PhotoItemQueue, detaching it and handing it to SetDieitemOBJ. It then puts the manager
 * in IMS_Stay, sends "Scene_Controlui" with value "1" to the native side and hides the button.
 */
using DG.Tweening;
using EvteTia;
using UnityEngine;
using UnityEngine.UI;


public class ButtonUPg : MonoBehaviour { 
    public void SetPhotoUp()
    {
        UIMainPlanManager.Instance.UItishi.GetComponent<Uploadtheprompt>().UItishiOBj[4].SetActive(false);
        ItemStoryManager.Instance.isPhotoGraph =true;
        if (ItemStoryManager.Instance.GetComponent<ActionPhotographUpload>() != null)
        {
            try
            {
                Distributemessages.Instance.OpenFeatures();
                // Dequeue on an empty queue throws InvalidOperationException; the catch below logs
                // it and the remaining steps still run.
                ItemStory item_temp = ItemStoryManager.Instance.PhotoItemQueue.Dequeue();
                  item_temp.gameObject.transform.parent = null;
                  ItemStoryManager.Instance.SetDieitemOBJ(item_temp);
            }
            catch (System.Exception ex)
            {
                Debug.Log("==Exception===="+ex);
            }
        }
        ItemStoryManager.Instance.SetState<IMS_Stay>();//防止状态机随机群里
        SkyNativeManager.Instance.Native_Call("Scene_Controlui", new string[] { "value", "1" });
        this.gameObject.SetActive(false);
    }
}
