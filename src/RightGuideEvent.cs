/*
 * Reacts to guide messages by showing an arrow and a dialog box. Awake registers ids 3001, 3014
 * and 3022, fetches three objects from UiManager by name and hides two of them. For id 3014 the
 * arrow appears with a repeating nudge tween, and the box opens two seconds later. For id 3022
 * only the delayed box opens. Id 3001 gets no case.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class RightGuideEvent : UIBase
{
    private GameObject m_dialogBoxImage;
    private GameObject m_rightarrows;
    private GameObject m_dialogBoxText;
    private Tweener m_pos;
    private Tweener m_rota;

    private void Awake()
    {
        msgIds = new ushort[] {
            3001,
            3014,
            3022,
        };

        RegistSelf(this, msgIds);


        // This sets DOTween to recycle tweens, use safe mode and log errors only, and reserves
        // room for 200 tweeners and 10 sequences.
        DOTween.Init(true, true, LogBehaviour.ErrorsOnly).SetCapacity(200, 10);

        m_dialogBoxImage = UiManager.Instance.GetGameObject("right_BoxImage");
        m_dialogBoxImage.SetActive(false);
        m_rightarrows = UiManager.Instance.GetGameObject("right_ArrowsImage");
        m_rightarrows.SetActive(false);

        m_dialogBoxText = UiManager.Instance.GetGameObject("rightt_DialogBoxText");
        

    }

    public override void ProcessEvent(MsgBase tmpMsg)
    {
        switch (tmpMsg.msgId)
        {
            case 3014:
                
                m_rightarrows.SetActive(true);

                //do Tween  offset动画
                m_pos = m_rightarrows.GetComponent<Image>().rectTransform.DOPunchPosition(new Vector3(10, 0, 0), 1f, 1, 1f, true);
                m_pos.SetEase(Ease.OutCubic);
                m_pos.SetLoops(1000,LoopType.Yoyo);

                // Invoke looks up the method by its string name, so renaming OpendialogBoxImage
                // would quietly stop the box from opening.
                Invoke("OpendialogBoxImage", 2.0f);
                break;

            case 3022:

                Invoke("OpendialogBoxImage", 2.0f);

                break;
        }
    }

   
    private void OpendialogBoxImage()
    {
        m_dialogBoxImage.SetActive(true);               
    }

    private void BackText()
    {

    }
}
