/*
 * Places this model at one fixed local pose and plays its base-class animations, tracking
 * visibility in isShow. Show plays BORN and sets isShow. Hit plays ATTACK and ends in HitOver,
 * which destroys any particle and deactivates the object. Hide plays PROVOKE and ends in HideOver,
 * which deactivates the object.
 */
using UnityEngine;
using DG.Tweening;
public class AwlObject : ElviLorObject
{


    public bool isShow = false;

    protected override void OnClose()
    {
    }

    protected override void OnUpdate()
    {
    }

    protected override void OnAwake()
    {
    }

    protected override void OnStart()
    {
    }
    GameObject particle;
    public void Show()
    {
        if(particle != null)
        {
            Destroy(particle);
        }
        transform.localPosition = new Vector3( 0.2f,-0.8f, 1.15f);
        transform.localRotation = Quaternion.Euler(new Vector3(43, 348, 270));
        gameObject.SetActive(true);
        isShow = true;
        ChangeAnimation(ElviLorObject.BORN, null);
    }
    public void Hit()
    {
        gameObject.SetActive(true);
        transform.localPosition = new Vector3(0.2f, -0.8f, 1.15f);
        transform.localRotation = Quaternion.Euler(new Vector3(43, 348, 270));
        ChangeAnimation(ElviLorObject.ATTACK, HitOver);
        // HitOver is also scheduled by name for one second later, in addition to being passed as
        // the animation callback.
        Invoke("HitOver", 1);
        isShow = false;
    }
    public void HitOver()
    {
        if (particle != null)
        {
            Destroy(particle);
        }
        gameObject.SetActive(false);
        isShow = false;
    }
    public void Hide()
    {
        if (particle != null)
        {
            Destroy(particle);
        }
        ChangeAnimation(PROVOKE, HideOver);
        isShow = false;
   }
    public void HideOver()
    {
        gameObject.SetActive(false);
        isShow = false;
    }
}
