/*
 * Shows one story's picture on a card and animates the change from the old picture to the new one.
 * UpdateInfo or PhotoUpdateInfo picks the card child and a texture size from the camera distance,
 * then asks ImageManager2 for the image. loadImageOK keeps the texture, moves the current texture
 * into _NextTex, and sets a _MainTex scale and offset that crop to a 4:3 or 3:4 area. It also
 * starts a fade that changeUpdate runs each frame before it frees the previous texture. Update
 * clears a click counter after a time window and shows a prompt on a double click, and SetState
 * swaps the state component held in Itemstate.
 */
using UnityEngine;
using System;
using DG.Tweening;

public class ItemStory : MonoBehaviour
{

    /// <summary>
    /// Stays null until UpdateInfo or PhotoUpdateInfo runs; UpdateInfo treats null as the first
    /// load.
    /// </summary>
    private Story story;
	public Vector3 tempobjPosition;
	public Color colorA;
    public GameObject cg;
    public GameObject rootObj;
	public bool isDrag= false;

    public string nid_ = string.Empty;

    /// <summary>
    /// Update only reads and resets this counter; while isStatr is true, clickTime measures the
    /// click window.
    /// </summary>
    public int clickSum=0;
    public float clickTime=0.0f;
    public bool isStatr=false;
	/// <summary>
	/// Last texture delivered to loadImageOK; loadImageOK_A puts it on the card only when it is
	/// non-null.
	/// </summary>
	private Texture2D img_T;
    private bool isChangeNext;

    /// <summary>
    /// Fade weight written to _Change: loadImageOK sets it to 1, and changeUpdate lowers it by one
    /// unit per second of frame time.
    /// </summary>
    private float change;

    /// <summary>
    /// Size and id of the texture shown before the current fade; changeUpdate frees that texture
    /// when the fade ends.
    /// </summary>
    private TextureSize_state pic_old_state = TextureSize_state.Texture_tiny;
    private TextureSize_state pic_state;
    public TextureSize_state state;

    /// <summary>
    /// Null until the first fade finishes, so the first fade frees nothing.
    /// </summary>
    private string pic_old_id;

    public bool isCloseComponent = false;
    /// <summary>
    /// Set by Remove; OnBecameInvisible destroys the object only once this is true.
    /// </summary>
    private bool isRemove = false;
    public Itemstoy_state itemobjstate = Itemstoy_state.ITEMSTOY_SURVIVAL;
    public string state001 = string.Empty;
    public ItemStoryStateConrtoller Itemstate;

    public Story Story
    {
        get
        {
            return story;
        }
        set
        {
            story = value;
        }
    }
    void Awake()
    {

        isChangeNext = false;
    }

    public void SatrtLoad(){
        UpdateInfo(story,true,false);
    }

    void Update()
    {
        changeUpdate();
        if (isStatr)
        {
            clickTime += Time.deltaTime;
            // Once the wait time from the grid's DsposeData passes with at least one click
            // counted, the count and timer reset. For example, with a wait of 0.3 s, a second
            // click at 0.4 s starts a new count instead of completing a double click.
            if (clickTime > ItemStoryManager.Instance.gridobj.GetComponent<DsposeData>().clickWaitTime&&clickSum!=0)
            {
                clickSum = 0;
                clickTime = 0.0f;
                isStatr=false;
            }

            // Two clicks inside the window show the prompt and stop the window. The timer is not
            // reset here, so the next window starts from the old clickTime.
            if (clickSum >= 2)
            {
                UIMainPlanManager.Instance.UItishi.GetComponent<Uploadtheprompt>().ISTextUI();

                clickSum = 0;
                isStatr = false;
            }
        }
    }
    public void loadImageOK_A(){
		if (img_T != null) {
			// Cards under a root named "A" keep their shaders; every other card switches the card
			// and both frame materials to the transparent diffuse shader before the texture goes
			// on.
			if(rootObj.name != "A")
			{
				cg.GetComponent<Renderer>().material.shader = Shader.Find("Legacy Shaders/Transparent/Diffuse");
				cg.transform.FindChild("PhotoFrame").GetComponent<MeshRenderer>().materials[0].shader = Shader.Find("Legacy Shaders/Transparent/Diffuse");
				cg.transform.FindChild("PhotoFrame").GetComponent<MeshRenderer>().materials[1].shader = Shader.Find("Legacy Shaders/Transparent/Diffuse");
			}
			cg.GetComponent<Renderer> ().material.mainTexture = img_T;
            // The item animation flag is raised only after a texture has been applied.
            this.GetComponent<ItemAnimation>().ISAnimation = true;
        }
    }

	/// <summary>
	/// Returns at once on a null argument. On the first call it stores _story. Once a story is
	/// stored, the argument is only checked for null, and the stored story's picture is requested
	/// again at a size chosen from the current distance.
	/// </summary>
	public void UpdateInfo(Story _story,bool isloadA=true,bool isFistLoad = false)
	{
		if (_story == null)
						return;
		if (story == null) {
						story = _story;
						initObject ();
            // The object stays hidden until loadImageOK turns it on when the image arrives.
            gameObject.SetActive(false);
            if (Application.platform == RuntimePlatform.Android) {
				ImageManager2.Instance.loadImage (story.pic.id, state, loadImageOK);
			} else if (Application.platform == RuntimePlatform.IPhonePlayer) {
				ImageManager2.Instance.loadImage (story.pic.id, state, loadImageOK);
			} else {
				ImageManager2.Instance.loadImage (story.pic.id, state, loadImageOK);
			}
		} else {
			initObject ();
			if (Application.platform == RuntimePlatform.Android) {
				ImageManager2.Instance.loadImage (story.pic.id, state, loadImageOK);
			} else if (Application.platform == RuntimePlatform.IPhonePlayer) {
				ImageManager2.Instance.loadImage (story.pic.id, state, loadImageOK);
			} else {
				ImageManager2.Instance.loadImage (story.pic.id, state, loadImageOK);
            }
		}
	}
	public void loadImageOK(Texture2D img){
		isChangeNext = true;
		img_T = img;
		// The texture on screen is copied to _NextTex, and _Change is set to 1 so that
		// changeUpdate can run it down to 0.
		cg.GetComponent<Renderer> ().material.SetTexture ("_NextTex", cg.GetComponent<Renderer> ().material.mainTexture);
		cg.GetComponent<Renderer> ().material.SetFloat ("_Change", 1.0f);
		change = 1.0f;

        gameObject.SetActive(true);
		// Width is cast to float before dividing, so integer sizes do not truncate. Example:
		// 1600x900 gives 1.778, which is above 4/3, so the scale is 1.333/1.778 = 0.75 and the
		// offset is 0.125. Only the middle three quarters of the width show, which leaves a 4:3
		// area.
		float ratio = (float) story.pic.width/story.pic.height;
		if(ratio > 4/3.0f)//4/3
		{
			
			float scale = (4/3.0f)/ratio;
			cg.GetComponent<Renderer>().material.SetTextureScale("_MainTex", new Vector2(scale,1.0f));
			cg.GetComponent<Renderer>().material.SetTextureOffset("_MainTex", new Vector2((1-scale)*0.5f,0));
		}
		else{
			// Landscape pictures up to 4:3 are cropped top and bottom. Example: a ratio of 1.2
			// gives a V scale of 0.9 and an offset of 0.05, so 1.2/0.9 = 4:3 is visible.
			if(ratio <= 4/3.0f && ratio >= 1)
			{
				float scale = (3/4.0f )*ratio;
				cg.GetComponent<Renderer>().material.SetTextureScale("_MainTex", new Vector2(1,scale));
				cg.GetComponent<Renderer>().material.SetTextureOffset("_MainTex", new Vector2(0,(1-scale)*0.5f));
			}
			else{
				// Portrait pictures from 3:4 to square are cropped at the sides. Example: a ratio
				// of 0.9 gives a U scale of 0.833 and an offset of 0.083, leaving a 3:4 area.
				if(ratio < 1 && ratio >= 0.75f)
				{
					float scale = (3/4.0f)/ratio;
					cg.GetComponent<Renderer>().material.SetTextureScale("_MainTex", new Vector2(scale,1));
					cg.GetComponent<Renderer>().material.SetTextureOffset("_MainTex", new Vector2((1-scale)*0.5f,0));
				}
				else
				{
					// Pictures narrower than 3:4 are cropped top and bottom. Example: a ratio of
					// 0.5 gives a V scale of 0.667 and an offset of 0.167, so 0.5/0.667 = 3:4.
					float scale = (4/3.0f)*ratio;
					cg.GetComponent<Renderer>().material.SetTextureScale("_MainTex", new Vector2(1,scale));
					cg.GetComponent<Renderer>().material.SetTextureOffset("_MainTex", new Vector2(0,(1-scale)*0.5f));
				}
			}
		}
        // In the IMS_Photo state the new image goes on the card at once, without waiting for
        // loadImageOK_A.
        if(ItemStoryManager.Instance.IsState<IMS_Photo>())
        {
            cg.GetComponent<Renderer>().material.mainTexture = img;
        }
    }
    public void DeleteTexture()
    {
        ImageManager2.Instance.deleteImage(Story.pic.id, state);
    }
    /// <summary>
    /// Selects cg through setShowObject, then picks the texture size from the camera distance.
    /// Below 13 the size is big, from 13 to below 50 it is centre, and from 50 up it is tiny; for
    /// example, a distance of 20 gives centre. Every branch overwrites the first assignment, and
    /// pic_state records the choice for changeUpdate.
    /// </summary>
    private void initObject()
    {
        setShowObject(true);

        float distance = Vector3.Distance(SkySceneManager.Instance.Camera.transform.position, transform.position);
        state = TextureSize_state.Texture_little;
        //多尺寸试验
        if (distance < 13.0f)
        {
            state = TextureSize_state.Texture_big;
        }
        else if (distance >= 13.0f && distance < 50.0f)
        {
            state = TextureSize_state.Texture_centre;
        }
        else
        {
            state = TextureSize_state.Texture_tiny;
        }
        pic_state = state;
    }

    /// <summary>
    /// Does nothing when no story is set. With true, cg becomes "Left" for pictures with width at
    /// least equal to height and "Down" otherwise. With false, both children are hidden and cg is
    /// left pointing at "Down".
    /// </summary>
    public void setShowObject(bool isShow)
    {
		if (story == null)
						return;
        if (isShow == true)
        {
			bool ratio = (float) story.pic.width/story.pic.height >= 1;
            if (ratio == true)
                cg = transform.FindChild("Left").gameObject;
            else
                cg = transform.FindChild("Down").gameObject;
        }
        else
        {
            cg = transform.FindChild("Left").gameObject;

            cg.SetActive(false);
            cg = transform.FindChild("Down").gameObject;
            cg.SetActive(false);
        }
    }

    /// <summary>
    /// Unlike UpdateInfo, this replaces the story every time. PhotoLoad puts the image on directly,
    /// with no fade, crop or activation.
    /// </summary>
    public void PhotoUpdateInfo(Story _story)
    {
        MSDebug.Log("请求加载图片");
        story = _story;
        initObject();
        ImageManager2.Instance.loadImage(story.pic.id, state, PhotoLoad,true);
        MSDebug.Log("请求加载图片完成");
    }

    public void PhotoLoad(Texture2D img)
    {
        cg.GetComponent<Renderer>().material.mainTexture = img;
        MSDebug.Log("贴图完成");
    }

    /// <summary>
    /// Runs only after loadImageOK. Each frame writes the current weight and then lowers it by the
    /// frame time, so the fade lasts about one second. At zero it frees the previous texture (none
    /// on the first fade) and records the current id and size as the ones to free next time.
    /// </summary>
    void changeUpdate()
    {
        if (isChangeNext == false)
            return;
        cg.GetComponent<Renderer>().material.SetFloat("_Change", change);
        change -= Time.deltaTime;
        if (change <= 0)
        {
            if (pic_old_id != null)
            {
                ImageManager.Instance.DestroyTexture(pic_old_id, pic_old_state);//删除旧的图片
                cg.GetComponent<Renderer>().material.SetTexture("_NextTex", null);
            }
            isChangeNext = false;
            pic_old_state = pic_state;
            pic_old_id = story.pic.id;
        }
    }

    /// <summary>
    /// Turns the card to face the camera, then keeps only the yaw so the card stays upright before
    /// the swing starts.
    /// </summary>
    public void openComponent()
    {
        transform.LookAt(SkySceneManager.Instance.Camera.transform);
        float x = transform.rotation.eulerAngles.x;
        float y = transform.rotation.eulerAngles.y;
        float z = transform.rotation.eulerAngles.z;
        transform.rotation = Quaternion.Euler(new Vector3(0, y, 0));
        isCloseComponent = true;
        cg.GetComponent<ActionSwing>().start();
    }

    /// <summary>
    /// The flag is cleared before close is called, so it ends up false even when cg or its
    /// ActionSwing is missing and the exception is swallowed.
    /// </summary>
    public void closeComponent()
    {
        try
        {
            isCloseComponent = false;
            cg.GetComponent<ActionSwing>().close();
        }
        catch (Exception e)
        {
        }
    }
    /// <summary>
    /// Only marks the object; destruction waits until it is off screen.
    /// </summary>
    public void Remove()
    {
        isRemove = true;
    }
    /// <summary>
    /// Unity calls this when a renderer on this object stops being seen by every camera.
    /// </summary>
    void OnBecameInvisible()
    {
        if (isRemove)
            GameObject.Destroy(gameObject);
    }

    /// <summary>
    /// With no state yet, T is added and started, and the IsState check that follows returns it.
    /// Asking for the state already held returns it without restarting.
    /// </summary>
    public T SetState<T>() where T : ItemStoryStateConrtoller
    {
        if (Itemstate == null)
        {//当没有状态时，添加一个状态
            Itemstate = gameObject.AddComponent<T>();
            Itemstate.startState();
        }
        if (IsState<T>())
        {//当状态已经设置时，不进行干涉
            return (T)Itemstate;
        }
        Itemstate.endState();//停止当前状态
        // The old state goes itself, as in ItemStoryManager.SetState: its endState destroys the
        // first component of its type, which is an older one still waiting for the frame's end
        // when a state is left twice in one frame (a card dying and reused in one refresh).
        Destroy(Itemstate);
        Itemstate = gameObject.AddComponent<T>();//修入新的状态
        Itemstate.startState();//启动新状态
        return (T)Itemstate;
    }
    /// <summary>
    /// Expects a current state. Clearing the reference makes the next SetState add a new state
    /// without ending this one again.
    /// </summary>
    public void endState()
    {
        Itemstate.endState();
        Itemstate = null; 
    }
    public ItemStoryStateConrtoller GetState()
    {
        return Itemstate;
    }
    /// <summary>
    /// GetComponent returns the first component of type T, so this is true only when the held state
    /// is that component.
    /// </summary>
    public Boolean IsState<T>() where T :ItemStoryStateConrtoller
    {
        if (Itemstate == null)
        {
            return false;
        }
        if (Itemstate == GetComponent<T>())
        {
            return true;
        }
        return false;
    }
	/// <summary>
	/// Sets alpha back to 1 on the card material and both frame materials, keeping their RGB.
	/// </summary>
	public void initItem(){
				Color tempColor = cg.GetComponent<Renderer> ().material.color;
				cg.GetComponent<Renderer> ().material.color = new Color (tempColor.r, tempColor.g, tempColor.b, 1);
		
				tempColor = cg.transform.FindChild ("PhotoFrame").GetComponent<MeshRenderer> ().materials [0].color;
				cg.transform.FindChild ("PhotoFrame").GetComponent<MeshRenderer> ().materials[0].color = new Color (tempColor.r, tempColor.g, tempColor.b, 1);
		
				tempColor = cg.transform.FindChild ("PhotoFrame").GetComponent<MeshRenderer> ().materials [1].color;
				cg.transform.FindChild ("PhotoFrame").GetComponent<MeshRenderer> ().materials[1].color = new Color (tempColor.r, tempColor.g, tempColor.b, 1);

	}
}
