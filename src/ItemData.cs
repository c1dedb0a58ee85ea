/*
 * Holds one photo item's data and its scene object and drives how it looks: texture cropping by
 * aspect ratio, a resolution tier chosen by distance from the origin, image loading through
 * ImageManager2, and DOTween moves, turns, scales, fades and spins. PhotoEnter must run before
 * LoadImage, because loadImageOK calls the SkyPhotoEnter component that PhotoEnter adds. ItemData
 * is not a MonoBehaviour, so its spin coroutine runs on PhotoScene.Instance.
 */
using UnityEngine;
using System.Collections;
using DG.Tweening;
using LitJson;


public class ItemData
{
    public GameObject ItemGameObject;
    public Vector3 DOtVector3;
    public Vector3 ObjectPosition;
    public int width;
    public int height;
    public string ImageHttpsite;
    public string ImageID;
    public string nid;
    public double itemGpsN;
    public double itemGpsE;
    public JsonData DataJson;
    public ItemObject itemObject;
    SkyPhotoEnter m_SkyPhotoEnter;
    public ItemState itemState;
    public TextureSize_state state;
    public bool isPhoto;
    /// <summary>
    /// Starts at 2.
    /// </summary>
    public int ClickCoun = 2;
    public int Ring;
    Texture2D TmpTexture;
    Tweener pos;
    Tweener pot;
    Tweener Scale;
    float Alpha = 1;
    int image = 0;
    GameObject m_imageObj;
    public ItemData()
    {
        itemState = ItemState.ITEM_INIT;

        // DOTween is set up again each time an ItemData is built, with capacity for 200 tweeners
        // and 10 sequences.
        DOTween.Init(true, true, LogBehaviour.Verbose).SetCapacity(200, 10);
    }

    public void SetItemSate(ItemState tmpItemState)
    {
        itemState = tmpItemState;
    }
    public ItemState GetItemSate()
    {
        return itemState;
    }

    public void PhotoEnter()
    {
        itemObject.ImageID = ImageID;
        ItemGameObject.SetActive(true);
        m_SkyPhotoEnter = ItemGameObject.AddComponent<SkyPhotoEnter>();
        m_SkyPhotoEnter.Init(this);
    }

    public void AddRotation()
    {
        itemObject.SetItemAngle();
    }

    public void OffLookRotation(bool isLookRot)
    {

        itemObject.isRespond = isLookRot;
    }

    public void OnDestroy()
    {

        Object.Destroy(ItemGameObject.gameObject);
    }
    public void LoadImage()
    {
        SetRendererScale();
        SetTextureSize();
        ImageManager2.Instance.loadImage(ImageID, state, loadImageOK, false);
    }
    public void loadImageOK(Texture2D img)
    {
        if (img == null)
        {
            Debug.Log(" Texture2D    null");
        }
        TmpTexture = img;
        // The texture goes onto the item's renderer before SkyPhotoEnter is told that loading
        // finished.
        ItemGameObject.GetComponent<Renderer>().material.mainTexture = img;
        m_SkyPhotoEnter.LoadImgaeOK();
    }
    public void UpPhotoLoadImage()
    {
        SetRendererScale();
        SetTextureSize();

        // The same load as LoadImage with the last flag set to true. The result only sets the
        // texture and does not notify SkyPhotoEnter.
        ImageManager2.Instance.loadImage(ImageID, state, SetTexture, true);
    }

    void SetTexture(Texture2D img)
    {
        ItemGameObject.GetComponent<Renderer>().material.mainTexture = img;
    }
    public void SetTextureSize()
    {

        // Tiers by distance from the world origin: 10 gives big, 30 gives centre and 80 gives
        // tiny. Every distance falls into one of these three branches, so the Texture_little
        // default is always replaced.
        float tmpDistance = Vector3.Distance(Vector3.zero, ItemGameObject.transform.position); 
        state = TextureSize_state.Texture_little;
        if (tmpDistance < 13)
        {
            state = TextureSize_state.Texture_big;
        }
        else if (tmpDistance >= 13 && tmpDistance < 50)
        {
            state = TextureSize_state.Texture_centre;
        }
        else
        {
            state = TextureSize_state.Texture_tiny;
        }
    }
    public void SetRendererScale()
    {
        // Crops the texture to a centred 4:3 or 3:4 window, matching the landscape or portrait
        // range of the ratio.
        float ratio = (float)width / (float)height;
        if (ratio > 4f / 3)//第一张图
        {
            // Wider than 4:3, e.g. 1600×900: ratio 1.778, so scale (0.75,1) and offset 0.125 keep
            // the middle 75% of the width.
            float tmpRatio = (4f / 3) / ratio;

            ItemGameObject.GetComponent<Renderer>().material.SetTextureScale("_MainTex", new Vector2(tmpRatio, 1));
            ItemGameObject.GetComponent<Renderer>().material.SetTextureOffset("_MainTex", new Vector2((1 - tmpRatio) * 0.5f, 0));
        }
        else if (ratio <= 4f / 3 && ratio >= 1)//第二张图
        {
            // Between 1 and 4:3, e.g. ratio 1.2: tmpRatio 0.9, so the middle 90% of the height is
            // kept, offset 0.05.
            float tmpRatio = 3f / 4 * ratio;

            ItemGameObject.GetComponent<Renderer>().material.SetTextureScale("_MainTex", new Vector2(1, tmpRatio));
            ItemGameObject.GetComponent<Renderer>().material.SetTextureOffset("_MainTex", new Vector2(0, (1 - tmpRatio) * 0.5f));

        }
        else if (ratio < 1 && ratio >= 3f / 4)//第三张图
        {
            // Between 3:4 and 1, e.g. ratio 0.8: tmpRatio 0.9375, which trims the width to fit a
            // 3:4 frame.
            float tmpRatio = 3f / 4 / ratio;

            ItemGameObject.GetComponent<Renderer>().material.SetTextureScale("_MainTex", new Vector2(tmpRatio, 1));
            ItemGameObject.GetComponent<Renderer>().material.SetTextureOffset("_MainTex", new Vector2((1 - tmpRatio) * 0.5f, 0));

        }
        else //第四张图
        {
            // Taller than 3:4, e.g. ratio 0.5: tmpRatio about 0.667, so the middle two thirds of
            // the height are kept, offset about 0.167.
            float tmpRatio = 4f / 3 * ratio;

            ItemGameObject.GetComponent<Renderer>().material.SetTextureScale("_MainTex", new Vector2(1, tmpRatio));
            ItemGameObject.GetComponent<Renderer>().material.SetTextureOffset("_MainTex", new Vector2(0, (1 - tmpRatio) * 0.5f));
        }
    }

    public void ItemMove(Vector3 tmpPosition, float Speed, TweenCallback Callback = null)
    {
        // Fades according to the destination, not the current position, so the alpha is set as the
        // move begins.
        SetAlpha(tmpPosition);
        pos = ItemGameObject.transform.DOLocalMove(tmpPosition, Speed);
        if (Callback != null)
        {
            pos.OnComplete(Callback);
        }
        else
        {
            // With no callback, the auto spin is restarted using the last AutomaticTime, and the
            // item angle is re-set when the move ends.
            OpenAutomaticPotation(AutomaticTime);
            pos.OnComplete(AddRotation);
        }
    }

    public void ItemMoveY(float TmpObjY, TweenCallback Callback, float Speed)
    {
        pos = ItemGameObject.transform.DOMoveY(TmpObjY, Speed).OnComplete(Callback); ;
    }

    public void ItemRot(Vector3 tmpRotatin, float Speed)
    {
        pot = ItemGameObject.transform.DOLocalRotate(tmpRotatin, Speed);
    }

    public void ItemScale(Vector3 tmpScale, float Speed)
    {
        Scale = ItemGameObject.transform.DOScale(tmpScale, Speed);
    }
 
    public void SetAlpha(Vector3 tmpPosition)
    {
        // Alpha drops by distance/120 and has a floor of 0.2. At 60 units it becomes 0.5; from 96
        // units onward it is 0.2.
        float tmp = Vector3.Distance(tmpPosition, Vector3.zero) / 120;
        Alpha = Alpha - tmp;
        Color tmpColor = ItemGameObject.GetComponent<Renderer>().material.color;
        Color tmpFrameColor = itemObject.PhotoFrame.GetComponent<Renderer>().material.color;
        if (Alpha < .2f)
        {
            Alpha = .2f;
        }

        itemObject.PhotoFrame.GetComponent<Renderer>().material.color = new Color(tmpFrameColor.r, tmpFrameColor.g, tmpFrameColor.b, Alpha);
        ItemGameObject.GetComponent<Renderer>().material.color = new Color(tmpColor.r, tmpColor.g, tmpColor.b, Alpha);
        if (m_imageObj != null)
        {
            m_imageObj.GetComponent<Renderer>().material.color = new Color(tmpColor.r, tmpColor.g, tmpColor.b, Alpha);
        }
        // Reset so the next call starts again from full opacity rather than from this result.
        Alpha = 1;  //每一张的默认值是1

        // Ring 1 items are forced fully opaque, overriding the fade above.
        if (Ring == 1)
        {
            itemObject.PhotoFrame.GetComponent<Renderer>().material.color = new Color(tmpFrameColor.r, tmpFrameColor.g, tmpFrameColor.b, 1);
            ItemGameObject.GetComponent<Renderer>().material.color = new Color(tmpColor.r, tmpColor.g, tmpColor.b, 1);
            if (m_imageObj != null)
            {
                m_imageObj.GetComponent<Renderer>().material.color = new Color(tmpColor.r, tmpColor.g, tmpColor.b, 1);
            }
        }
    }


    //随机图片
    public void SetImage()
    {
        int tmpImageCount = itemObject.Image1_4.transform.childCount;
        // Picks one child of Image1_4 at random and activates it, keeping it as m_imageObj so
        // SetAlpha fades it with the photo.
        int randomImage = Random.Range(0, tmpImageCount);

        foreach (Transform child in (itemObject.Image1_4.transform))
        {
            if (image == randomImage)
            {
                itemObject.Image1_4.SetActive(true);
                child.gameObject.SetActive(true);
                m_imageObj = child.gameObject;
                break;
            }
            image++;
        }
    }

    public void SetShader(int ring)
    {
        if (ring == 1)
        {
            // Ring 1 uses the cutout soft-edge shader; all other rings use transparent diffuse,
            // which the alpha fade relies on.
            ItemGameObject.GetComponent<Renderer>().material.shader = Shader.Find("Legacy Shaders/Transparent/Cutout/Soft Edge Unlit");
        }
        else
        {
            ItemGameObject.GetComponent<Renderer>().material.shader = Shader.Find("Legacy Shaders/Transparent/Diffuse");
        }

    }

    public void SetPhotoFrameTextrue()
    {
        int RandomImage = Random.Range(0, itemObject.FeametextuteArry.Length);
        // Only the second material slot of the frame gets the random texture.
        itemObject.PhotoFrame.GetComponent<Renderer>().materials[1].mainTexture = itemObject.FeametextuteArry[RandomImage];
    }


    private bool IsAutomaticPotation=false;
    private float AutomaticTime=30f;
    private Coroutine m_AutomaticCoroutine;
    public void OpenAutomaticPotation(float randomTime)
    {
        IsAutomaticPotation = true;
        AutomaticTime = randomTime;
        // A period over 30 seconds sets the flag but starts no spin coroutine.
        if (AutomaticTime > 30f)
        {
            return;
        }
        // Any running spin is stopped first, so each item has at most one spin coroutine started
        // from here.
        if (m_AutomaticCoroutine != null)
        {
            PhotoScene.Instance.StopCoroutine(m_AutomaticCoroutine);
        }
        m_AutomaticCoroutine = PhotoScene.Instance.StartCoroutine(AutomaticPotation(AutomaticTime));
    }
    Tweener Automaticpot;
    public void OffAutomaticPotation()
    {
        IsAutomaticPotation = false;
        Automaticpot.Pause();
        PhotoScene.Instance.StopCoroutine(AutomaticPotation(AutomaticTime));
    }
    IEnumerator AutomaticPotation(float randomTime)
    {
        while (IsAutomaticPotation)
        {
            Vector3 tmppot = new Vector3(0, 360f, 0);
            // Each pass adds a 360° local Y turn over 2 seconds at constant speed, then waits
            // randomTime before the next one, for as long as the flag stays set.
            Automaticpot = itemObject.transform.DORotate(tmppot, 2f, RotateMode.LocalAxisAdd).SetEase(Ease.Linear);
            Automaticpot.OnComplete(AddRotation);
            yield return new WaitForSeconds(randomTime);
        }
    }
   
}
