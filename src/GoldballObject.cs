/*
 * Egg component: holds the intact and broken child models, switches between them on Show and
 * Explode, and tracks each frame whether the camera renders the egg. When it becomes visible it
 * becomes the manager's target. Half a second later, if still rendered and unopened, it opens the
 * alert or awl that its type calls for. When it becomes invisible it waits half a second and, if
 * no unopened egg is rendered, clears the target and hides the awl, prompt and alerts.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 宝箱对象
/// </summary>
public class GoldballObject : ElviLorObject
{
    /// <summary>
    /// Slot index into GoldballManager.poss; the manager releases it when the egg is deleted.
    /// </summary>
    public int posindex;
    private bool isShow;
    // 宝箱没有砸开状态
    private Transform normal;
    // 宝箱砸开状态
    private Transform hit;

    //是否还在屏幕上
    public bool isRendering;
    //渲染时间
    private float lastTime;
    //当前时间
    private float curtTime;

    protected override void OnAwake()
    {
        normal = transform.Find("EggComplete");
        hit = transform.FindChild("EggDebris");

        // Both models stay hidden until Show.
        normal.gameObject.SetActive(false);
        hit.gameObject.SetActive(false);
        isShow = false;
    }

    /// <summary>
    /// 显示宝箱
    /// </summary>
    public void Show()
    {
        isShow = true;
        GoldballScene.Instance.aa="isShow";
        if (normal != null)
        {
            normal.gameObject.SetActive(true);
        }
        else
        {
            GoldballScene.Instance.aa="null";
        }
    }

    protected override void OnStart()
    {
    }

    protected override void OnClose()
    {
    }

    protected override void OnUpdate()
    {
    }

    /// <summary>
    /// 宝箱爆炸效果
    /// </summary>
    public void Explode()
    {
        PlaySound("HitSound");
        normal.gameObject.SetActive(false);
        hit.gameObject.SetActive(true);

        PlayParticle("EggExplosion");
    }

    void OnWillRenderObject()
    {
        // Stamps the time on each frame a camera renders this egg; Update compares stamps.
        curtTime = Time.time;
    }
    void OnBecameVisible()
    {
        // Visibility is ignored until Show has run.
        if (!isShow)
        {
            return;
        }
        isRendering = true;

        curtTime = Time.time;

        // This egg becomes the one that EventAngleHit opens.
        GoldballScene.Instance.goldballManager.goldball = this;

        StartCoroutine(Handle());
        StopCoroutine(Cancel());
    }
    void OnBecameInvisible()
    {
        if (!isShow || gameObject == null || !gameObject.activeSelf)
        {
            return;
        }
       
        StartCoroutine(Cancel());
        StopCoroutine(Handle());
    }

    /// <summary>
    /// 处理happens
    /// </summary>
    IEnumerator Handle()
    {
        yield return new WaitForSeconds(0.5f);
        if (isRendering)
        {
            // Type 0 shows the login alert, type 3 the share alert, and other types show the awl
            // and prompt.
            int index = GoldballScene.Instance.goldballManager.FindGoldball(this);

            if (index >= 0 && !GoldballScene.Instance.goldballManager.m_goldball[index].isOpen)
            {
                GoldballScene.Instance.type = "" + GoldballScene.Instance.goldballManager.m_goldball[index].type;
                if (GoldballScene.Instance.goldballManager.m_goldball[index].type == 0)
                {
                    GoldballScene.Instance.goldballManager.Alert(0);
                }
                else if (GoldballScene.Instance.goldballManager.m_goldball[index].type == 3)
                {
                    GoldballScene.Instance.goldballManager.Alert(1);
                }
                else
                {
                    GoldballScene.Instance.goldballManager.m_awlObj.Show();
                    GoldballScene.Instance.goldballManager.showUI();


                    ElviLorManager.instance.ShowNativeUi(false);

                }
            }


        }

        yield return 0;
    }

    IEnumerator Cancel()
    {
        yield return new WaitForSeconds(0.5f);
        // Hides the awl and prompt only if no unopened egg is still rendered.
        if (!GoldballScene.Instance.goldballManager.IsGoldaballVisible())
        {
            GoldballScene.Instance.goldballManager.goldball = null;
            GoldballScene.Instance.goldballManager.m_awlObj.Hide();
            GoldballScene.Instance.goldballManager.CloseUI2();
            ElviLorManager.instance.ShowNativeUi(true);
            GoldballScene.Instance.goldballManager.AlertClose();
        }

        yield return 0;
    }

    void Update()
    {
        // A changed stamp means the egg was rendered since the last frame. For example, stamps
        // 10.00 then 10.02 give true, and an unchanged stamp gives false.
        isRendering = curtTime == lastTime ? false : true;
        lastTime = curtTime;
    }

    /// <summary>
    /// 消灭宝箱
    /// </summary>
    public void Delete()
    {
        // Destroys only the egg; the manager deletes its gift separately.
        Destroy(this.gameObject);
    }
}
