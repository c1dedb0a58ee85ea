/*
 * Plays a photo item's entry sequence. Init caches the item's child objects, starts loading the
 * image, shows a scrolling download strip and drops the item from Photo_Enter_high back to its
 * original height. LoadImgaeOK stops the strip, shows the frame and spins the item one full turn,
 * after which a flash texture scrolls upward. When the flash ends, the item enters the wait state
 * and starts automatic rotation, and this component removes itself.
 */
using UnityEngine;
using DG.Tweening;
public class SkyPhotoEnter : MonoBehaviour {
	
	private GameObject m_boderGlow;
	private GameObject m_PhotoFrame;
	private GameObject m_LoadFlash;
	private GameObject m_Buff;
	private GameObject m_DownLoad;
	
	private ItemData m_itemData;
	
	Tweener pot;
	Tweener pos;
	
	private bool m_isLoad;
	Renderer m_DownLoadRenderer;

	private bool m_isFlash;
	Renderer m_LoadFlashRenderer;
	
	
	// Update is called once per frame
	void Update()
	{
		if (m_isLoad) {
			// Reading Renderer.material gives this renderer its own material instance, so
			// scrolling the offset affects only this object.
			Vector2 tex = m_DownLoadRenderer.material.GetTextureOffset ("_MainTex");
			
			tex.x -= VariableConfig.Instance.Photo_Load_Speed;
			
			m_DownLoadRenderer.material.SetTextureOffset ("_MainTex", tex);
		}
		
		if(m_isFlash){
			Vector2 tex = m_LoadFlashRenderer.material.GetTextureOffset ("_MainTex");
			
			tex.y += VariableConfig.Instance.Photo_Flash_Speed;
			
			// The offset grows by Photo_Flash_Speed each frame, so a speed of 0.02 finishes after
			// 50 frames.
			if (tex.y >= 1.0f) {
				m_itemData.SetItemSate(ItemState.ITEM_WAIT); 
				m_isFlash = false;
				m_DownLoad.SetActive (false);
				m_LoadFlash.SetActive (false);
				// The int overload of Random.Range excludes 120, giving a rotation value from 30
				// to 119.
				float xvit = UnityEngine.Random.Range(30,120);

				m_itemData.OpenAutomaticPotation(xvit);

				// Removes only this component after 0.5 s; the GameObject stays.
				Destroy( this,0.5f );
			}
			
			m_LoadFlashRenderer.material.SetTextureOffset("_MainTex",tex);
		}
	}
	
	public void Init(ItemData tmpItemData)
	{
		m_itemData = tmpItemData;
		m_boderGlow = tmpItemData.itemObject.boderGlow;
		m_PhotoFrame = tmpItemData.itemObject.PhotoFrame;
		m_LoadFlash = tmpItemData.itemObject.LoadFlash;
		m_Buff = tmpItemData.itemObject.Buff;
		
		m_DownLoad = tmpItemData.itemObject.DownLoad;
		m_DownLoadRenderer = m_DownLoad.GetComponent<Renderer>();
		m_LoadFlashRenderer = m_LoadFlash.GetComponent<Renderer>();
		Whereabouts ();
		
	}
	
	private void Whereabouts()
	{
		m_itemData.LoadImage ();
		LoadObject ();
		// The landing height is captured before the item is raised; ItemMoveY tweens back to it
		// and then calls WhereaboutsEnd.
		float setPositionY = transform.position.y;
		Vector3 iv3 = transform.position;
		transform.position = new Vector3 (iv3.x, iv3.y + VariableConfig.Instance.Photo_Enter_high, iv3.z);
		
		m_itemData.ItemMoveY (setPositionY,WhereaboutsEnd,VariableConfig.Instance.Photo_Enter_Speed);
	}
	
	private void WhereaboutsEnd()
	{		
		m_itemData.SetImage ();
		// Items outside ring 1 get their alpha set from their landing position.
		if(m_itemData.Ring != 1)
		{
			m_itemData.SetAlpha(gameObject.transform.position);
		}
	}
	
	private void LoadObject()
	{
		m_DownLoad.SetActive (true);
		m_isLoad = true;
	}
	
	public void LoadImgaeOK()
	{
		m_isLoad = false;
		
		m_DownLoad.SetActive (false);
		
		m_PhotoFrame.SetActive (true);
		
		m_itemData.SetPhotoFrameTextrue ();
		RevolutionY ();
	}
	
	private void RevolutionY()
	{
		Vector3 pos = new Vector3 (0, 360, 0);
		
		// LocalAxisAdd adds 360 degrees to the current yaw, so the spin ends at the starting
		// orientation.
		pot = transform.DORotate (pos, VariableConfig.Instance.Photo_pot_Speed, RotateMode.LocalAxisAdd)
			.SetEase(Ease.Linear)
				.SetLoops (1);
		pot.OnComplete (RevolutionEnd);
	}
	
	private void RevolutionEnd()
	{
		m_LoadFlash.SetActive (true);
		m_isFlash =true;
	}
	
}
