using UnityEngine;

/// <summary>
/// 主界面: the scene's main UI plan. UItishi is the hint panel (Uploadtheprompt, with the children
/// "ButtonGameObject", "Text", "ButtonPhotoUP" and "gaotongtishi"); ButtonGameObject is the button
/// shown under a flown card; NewGuide is the new player's guide button, whose Animator closes on
/// "AnimatorInt" 3 as the guide panels do.
/// </summary>
public class UIMainPlanManager : MonoBehaviour
{
    private static UIMainPlanManager instance;
    public static UIMainPlanManager Instance
    {
        get { return instance; }
    }

    //提示界面
    public GameObject UItishi;
    //飞出照片的按钮
    public GameObject ButtonGameObject;
    //新手引导按钮
    public GameObject NewGuide;

    void Awake()
    {
        instance = this;
    }

    /// <summary>
    /// 新手引导按钮播放关闭动画
    /// </summary>
    public void CloseNewGuide()
    {
        if (NewGuide != null && NewGuide.activeSelf)
        {
            NewGuide.GetComponent<Animator>().SetInteger("AnimatorInt", 3);
        }
    }

    /// <summary>
    /// 引导按钮回到初始状态
    /// </summary>
    public void InitGuide()
    {
        if (NewGuide != null)
        {
            NewGuide.GetComponent<Animator>().SetInteger("AnimatorInt", 0);
        }
    }
}
