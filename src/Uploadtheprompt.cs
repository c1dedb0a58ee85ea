using UnityEngine;

/// <summary>
/// 上传提示: the hints of UIMainPlanManager's hint panel. UItishiOBj[4] is the arrow over a taken
/// photo that waits to be swiped up (ActionPhotographUpload shows it, the swipe hides it); TextUI
/// tells that a far card cannot be opened (a double tap on it) for DsposeData.uiTextOffTime
/// seconds; Uphint is the swipe-up prompt of the first upload, which any press hides.
/// </summary>
public class Uploadtheprompt : MonoBehaviour
{
    public GameObject[] UItishiOBj;
    //提示文字
    public GameObject TextUI;
    //上传提示
    public GameObject Uphint;

    /// <summary>
    /// Shows the text hint, one at a time (ItemStoryManager.Isuitishi), and hides it later.
    /// </summary>
    public void ISTextUI()
    {
        if (ItemStoryManager.Instance.Isuitishi)
            return;
        ItemStoryManager.Instance.Isuitishi = true;
        TextUI.SetActive(true);
        Invoke("OffTextUI", ItemStoryManager.Instance.gridobj.GetComponent<DsposeData>().uiTextOffTime);
    }

    void OffTextUI()
    {
        TextUI.SetActive(false);
        ItemStoryManager.Instance.Isuitishi = false;
    }

    /// <summary>
    /// Shows the first upload's swipe-up prompt.
    /// </summary>
    public void Init()
    {
        Uphint.SetActive(true);
    }

    public void OffUphint()
    {
        Uphint.SetActive(false);
    }
}
