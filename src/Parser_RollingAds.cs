/*
 * Builds a scrolling advert strip from a JSON node in three phases driven by the scene loader.
 * OnLoad stores the node and registers every image or asset bundle URL it names with the loader.
 * OnRead fetches those bytes into the Key_Img and Key_AssetBundle fields. Parser then creates one
 * root GameObject carrying a transparent Image, a ScrollRect, optional left and right buttons and
 * an IndexSRollingAds component, configures them from the same JSON, and finally passes the advert
 * entries to IndexSRollingAds. Parser relies on the two earlier phases, because every sprite it
 * makes comes from textures they filled in, and it leaves out any texture that did not load.
 */
using UnityEngine;
using LitJson;
using UnityEngine.UI;
using System.Collections.Generic;
using Elvilor.UI;
using Elvilor.Engine;


public class Parser_RollingAds : Parser_uinode
{
    /// <summary>
    /// Names given to the left and right button GameObjects that Parser creates under the root.
    /// </summary>
    private static string s_strButtonScrollLeft = "Left";
    private static string s_strButtonScrollRight = "Right";
    
    /// <summary>
    /// JSON keys for the side button nodes: OnLoad reads each button's icon URL from them, and
    /// Parser builds the buttons from the same nodes.
    /// </summary>
    private static string s_strJsonKey_BtnScrlL    = "btn_left";
    private static string s_strJsonKey_BtnScrlR    = "btn_right";
    private static string s_strJsonKey_MaskedGrid  = "masked_grid";
    private static string s_strJsonKey_Percentage  = "percentage";

    protected ScrollRect    m_ScrollRect;
    protected IndexSRollingAds m_indexRollingAds;
    protected Image m_imgIconLeft;
    protected Image m_imgIconRight;

    /// <summary>
    /// Resource keys created in OnLoad and given their data in OnRead. Each stays null when its
    /// JSON key is missing, and Parser checks both the key and its texture or bundle before using
    /// it.
    /// </summary>
    private Key_Img m_keyImg_MaskSprite  = null;
    private Key_Img m_keyImg_BaseSprite = null;
    private Key_AssetBundle m_keyAssetBundle_BasePrefab = null;
    /// <summary>
    /// One key for each advert entry that has an img node, in JSON order. ParsingItemArray pairs
    /// entry i with element i, so it relies on every entry having an img.
    /// </summary>
    private List<Key_Img> m_itemKeyImg = new List<Key_Img> ();
    private Key_Img m_keyImg_BtnScrlLSprite = null;
    private Key_Img m_keyImg_BtnScrlRSprite = null;
    /// <summary>
    /// Counts the adverts that ParsingItemArray has added; LoadItems fires when this count equals
    /// the number of entries.
    /// </summary>
    private int m_iAdvertItemCounter = 0;

    public Parser_RollingAds()
    : base()
    {

    }

    /// <summary>
    /// Order matters here: the root RectTransform must take its size from transform before
    /// RootNodeInit_IndexSRollingAds copies sizeDelta, and m_indexRollingAds must exist before
    /// ParsingItemArray adds adverts to it.
    /// </summary>
    public override void Parser(Transform parent)
    {
        JsonData js = m_jsondata;

        //创建GameObject节点
        m_gameObject = new GameObject(name);

        RectTransform rectTrans = m_gameObject.AddComponent<RectTransform>();
        rectTrans.SetParent(parent);
        
        ParserID(js, m_gameObject);

        //Image类型节点的rect transform不能为空
        Key_RectTransform.SetDefault(rectTrans);
        // SetDefault runs first, so a node with no transform key still gets a defined rect; values
        // under transform then override it.
        if (js.Contains("transform"))
        {
            Key_RectTransform.Parser(js["transform"], rectTrans);
        }

        m_gameObject.AddComponent<CanvasRenderer>();
        RootNodeInit_Image(js);
        RootNodeInit_ScrollRect(js);

        // Each side button is optional. Its icon sprite uses the texture OnLoad registered from
        // the button's icon url, and the Image that is created is kept in m_imgIconLeft or
        // m_imgIconRight.
        if (js.Contains(s_strJsonKey_BtnScrlL))
        {
            SubNodeInit_SideScrollButton(js[s_strJsonKey_BtnScrlL], m_gameObject.transform, s_strButtonScrollLeft, ref m_keyImg_BtnScrlLSprite, out m_imgIconLeft);
        }

        if (js.Contains(s_strJsonKey_BtnScrlR))
        {
            SubNodeInit_SideScrollButton(js[s_strJsonKey_BtnScrlR], m_gameObject.transform, s_strButtonScrollRight, ref m_keyImg_BtnScrlRSprite, out m_imgIconRight);
        }

        // Must run before ParsingItemArray, which uses m_indexRollingAds without a null check.
        RootNodeInit_IndexSRollingAds(js);
        ParsingItemArray(js);
    }

    /// <summary>
    /// Turns each entry of the item array into an IndexSRollingAds.Item, hands it over, and then
    /// asks the component to load them all. Nothing is added unless the entry count equals the
    /// number of images collected in OnLoad. OnLoad only collects entries with an img node, so a
    /// single entry without img makes the counts differ, logs an error and drops every advert.
    /// </summary>
    private void ParsingItemArray(JsonData js)
    {
        if (js.Contains("item"))
        {
            JsonData jsItem = js["item"];

            // An item value whose string form is empty counts as having no adverts.
            if (string.IsNullOrEmpty(jsItem.ToString()))
            {
                return;
            }

            if (jsItem.Count != m_itemKeyImg.Count)
            {
                Debug.LogError("Error: 滚动条配置信息出错!");
                return;
            }

            //添加item
            for(int i=0;i<jsItem.Count;i++)
            {
                IndexSRollingAds.Item item;

                JsonData jsCurAD = jsItem[i];

                // A missing message, url or onclick becomes an empty string, a missing type
                // defaults to scene, and a missing id becomes null.
                item.text   = (jsCurAD.Contains("message") ? jsCurAD["message"].ToString() : string.Empty); ;
                item.url    = (jsCurAD.Contains("url") ? jsCurAD["url"].ToString() : string.Empty);
                item.onclick = (jsCurAD.Contains("onclick") ? jsCurAD["onclick"].ToString() : string.Empty);

                if (!jsCurAD.Contains("type"))
                {
                    item.type = "scene";
                }
                else
                {
                    item.type = jsCurAD["type"].ToString();
                }

                if (jsCurAD.Contains("id"))
                {
                    item.id = jsCurAD["id"].ToString();
                }
                else
                {
                    item.id = null;
                }

                // Indexing by i is safe because the count check above guarantees one image per
                // entry, in the same order. The texture is null if its read failed in OnRead.
                item.texture = m_itemKeyImg[i].texture;

                m_indexRollingAds.AddAdvertItem(item);
                
                //等待所有item初始化完毕之后加载item
                m_iAdvertItemCounter++;
                // With three entries the counter goes 1, 2, 3, so LoadItems runs once, right after
                // the third AddAdvertItem. An empty array never calls it.
                if (m_iAdvertItemCounter == jsItem.Count)
                {
                    m_indexRollingAds.LoadItems();
                }
            }
        }
    }

    /// <summary>
    /// An Image with alpha 0 is still a raycast target by default, so the root gets a hit area for
    /// ScrollRect dragging while drawing nothing visible.
    /// </summary>
    private void RootNodeInit_Image(JsonData js)
    {
        //解析image组件
        Image image = m_gameObject.AddComponent<Image>();

        if (image != null)
        {
            image.color = new Color(1f, 1f, 1f, 0f);  //透明度为0，避免对整屏幕造成遮挡
        }
    }

    /// <summary>
    /// Copies the root size and the optional layout, mask, page-dot and text settings from JSON
    /// into IndexSRollingAds; any key that is absent leaves the component's own value. Numbers and
    /// booleans go through int, float or bool.Parse, so a malformed value throws FormatException
    /// and stops the rest of Parser.
    /// </summary>
    private void RootNodeInit_IndexSRollingAds(JsonData js)
    {
        m_indexRollingAds = m_gameObject.AddComponent<IndexSRollingAds>();
        if (m_indexRollingAds != null)
        {
            RectTransform rtScrlRect = m_gameObject.GetComponent<RectTransform>();
            // sizeDelta is read after Parser has applied the transform key, so it reflects the
            // configured size rather than the default.
            m_indexRollingAds.ScrollRectSizeDelta = rtScrlRect.sizeDelta;
            
            //初始参数设置
            if (js.Contains("show_num"))
            {
                m_indexRollingAds.ShowNumber = int.Parse(js["show_num"].ToString());
            }

            if (js.Contains("spacing_x"))
            {
                m_indexRollingAds.spacingX = float.Parse(js["spacing_x"].ToString());
            }


            //遮罩相关属性设置
            if (js.Contains("show_mask_graph"))
            {
                m_indexRollingAds.isShowMaskGraphic = bool.Parse(js["show_mask_graph"].ToString());
            }

            // The sprite covers the whole texture with its pivot at (0,0), the bottom-left corner;
            // Vector3.zero is converted to the Vector2 pivot.
            if (m_keyImg_MaskSprite != null && m_keyImg_MaskSprite.texture != null)
            {
                m_indexRollingAds.MasSprite = UnityEngine.Sprite.Create(m_keyImg_MaskSprite.texture, new Rect(0, 0, m_keyImg_MaskSprite.texture.width, m_keyImg_MaskSprite.texture.height), Vector3.zero);
            }

            Color maskColor;
            // Key_Color.Parser reports whether it succeeded, so an unparsable colour leaves the
            // current value unchanged. The vector and text anchor settings below follow the same
            // rule.
            if (js.Contains("mask_color") && Key_Color.Parser(js["mask_color"], out maskColor))
            {
                m_indexRollingAds.MasColor = maskColor;
            }

            //dots shows
            Color baseColor;
            if(js.Contains("base_color") && Key_Color.Parser(js["base_color"], out baseColor))
            {
                m_indexRollingAds.baseColor = baseColor;
            }
            if (m_keyImg_BaseSprite != null && m_keyImg_BaseSprite.texture != null)
            {
                m_indexRollingAds.baseSprite = UnityEngine.Sprite.Create(m_keyImg_BaseSprite.texture, new Rect(0, 0, m_keyImg_BaseSprite.texture.width, m_keyImg_BaseSprite.texture.height), Vector3.zero);
            }

            if (js.Contains("is_page_image"))
            {
                m_indexRollingAds.ShowbaseGraphic = bool.Parse(js["is_page_image"].ToString());
            }

            if(js.Contains("page_image_height"))
            {
                m_indexRollingAds.PageImageHeight = float.Parse(js["page_image_height"].ToString());
            }

            Vector2 vBaseCellSize;
            if (js.Contains("base_cell_size") && Key_Vector2.Parser(js["base_cell_size"], out vBaseCellSize))
            {
                m_indexRollingAds.baseCellSize = vBaseCellSize;
            }

            if (js.Contains("basecing_x"))
            {
                m_indexRollingAds.basecingX = float.Parse(js["basecing_x"].ToString());
            }

            Vector3 vBasePos;
            if (js.Contains("base_pos") && Key_Vector3.Parser(js["base_pos"], out vBasePos))
            {
                m_indexRollingAds.basepos = vBasePos;
            }

            //Text Set
            if (js.Contains("font_size"))
            {
                m_indexRollingAds.TextfontSize = int.Parse(js["font_size"].ToString());
            }

            Vector3 vTextPos;
            if (js.Contains("text_pos") && Key_Vector3.Parser(js["text_pos"], out vTextPos))
            {
                m_indexRollingAds.Textpos = vTextPos;
            }

            TextAnchor taTextAnchor;
            if (js.Contains("text_anchor") && Key_TextAnchor.Parser(js["text_anchor"], out taTextAnchor))
            {
                m_indexRollingAds.textAnchor = taTextAnchor;
            }

            if (js.Contains("is_active_text"))
            {
                m_indexRollingAds.isActiveText = bool.Parse(js["is_active_text"].ToString());
            }


            // The dot prefab is loaded by its item name from the bundle read in OnRead, and
            // CreateToggleDots then builds the page dots. Without that bundle, no dots are created
            // here.
            if (m_keyAssetBundle_BasePrefab != null && m_keyAssetBundle_BasePrefab.bun != null)
            {
                m_indexRollingAds.enabled = true;
                m_indexRollingAds.basePrefab = m_keyAssetBundle_BasePrefab.bun.LoadAsset(m_keyAssetBundle_BasePrefab.item) as GameObject;
                m_indexRollingAds.CreateToggleDots();
            }
        }
    }

    /// <summary>
    /// Applies the optional ScrollRect settings. A move_type other than elastic, clamped or
    /// unrestricted is ignored, and the movement type stays as it was.
    /// </summary>
    private void RootNodeInit_ScrollRect(JsonData js)
    {
        //scroll rect setting
        m_ScrollRect = m_gameObject.AddComponent<ScrollRect>();
        if (m_ScrollRect != null)
        {
            //水平滚动
            if (js.Contains("horizontal"))
            {
                m_ScrollRect.horizontal = bool.Parse(js["horizontal"].ToString());
            }

            //垂直滚动
            if (js.Contains("vertical"))
            {
                m_ScrollRect.vertical = bool.Parse(js["vertical"].ToString());
            }

            //移动方式
            if (js.Contains("move_type"))
            {
                switch(js["move_type"].ToString())
                {
                    case "elastic":
                        m_ScrollRect.movementType = ScrollRect.MovementType.Elastic;
                    break;
                    case "clamped":
                        m_ScrollRect.movementType = ScrollRect.MovementType.Clamped;
                    break;
                    case "unrestricted":
                        m_ScrollRect.movementType = ScrollRect.MovementType.Unrestricted;
                    break;
                }
            }

            //Elasticity
            if (m_ScrollRect.movementType == ScrollRect.MovementType.Elastic && js.Contains("elasticity"))
            {
                m_ScrollRect.elasticity = float.Parse(js["elasticity"].ToString());
            }

            //Inertia
            if (js.Contains("inertia"))
            {
                m_ScrollRect.inertia = bool.Parse(js["inertia"].ToString());
            }

            //Scroll Sensitivity
            if (js.Contains("scroll_sensitivity"))
            {
                m_ScrollRect.scrollSensitivity = float.Parse(js["scroll_sensitivity"].ToString());
            }
        }
    }

    /// <summary>
    /// Creates a named Button child under parent with its own transform and, if the node has an
    /// icon, an icon child with an Image. imgIcon is null when js is null or has no icon. keyImg is
    /// only read; its texture comes from the icon URL registered in OnLoad.
    /// </summary>
    void SubNodeInit_SideScrollButton(JsonData js, Transform parent, string strName, ref Key_Img keyImg, out Image imgIcon)
    {
        imgIcon = null;
        if (null != js)
        {
            //Create subnode as Button
            GameObject Btn          = new GameObject(strName);
            RectTransform btnRectTrans = Btn.AddComponent<RectTransform>();
            btnRectTrans.SetParent(parent);
            ParserID(js, Btn);

            //No null rect transform allowed
            Key_RectTransform.SetDefault(btnRectTrans);
            if (js.Contains("transform"))
            {
                Key_RectTransform.Parser(js["transform"], btnRectTrans);
            }

            Btn.AddComponent<CanvasRenderer>();
            Button btn = Btn.AddComponent<Button>();
            if (btn != null)
            {
                // With no target graphic, the Button has no Image to tint on hover or press.
                btn.targetGraphic = null;
            }


            //icon in button
            if (js.Contains("icon"))
            {
                JsonData jsNodeOfIcon = js["icon"];

                GameObject Icon = new GameObject("icon");
                RectTransform IconRectTrans = Icon.AddComponent<RectTransform>();
                IconRectTrans.SetParent(Btn.transform);

                Key_RectTransform.SetDefault(IconRectTrans);
                if (jsNodeOfIcon.Contains("transform"))
                {
                    Key_RectTransform.Parser(jsNodeOfIcon["transform"], IconRectTrans);
                }

                Icon.AddComponent<CanvasRenderer>();
                imgIcon = Icon.AddComponent<Image>();
                if (keyImg != null && keyImg.texture != null)            //套图，对于一个循环滚动的节点，一次只需要解析一套图片即可
                {
                    imgIcon.overrideSprite = UnityEngine.Sprite.Create(keyImg.texture, new Rect(0, 0, keyImg.texture.width, keyImg.texture.height), Vector3.zero);
                }
            }
        }
    }

    /// <summary>
    /// These WWW completion callbacks share one pattern: on success each wraps the downloaded
    /// texture in a full-size sprite and assigns it, and a failed download changes nothing.
    /// </summary>
    void ResLoadCompleted_MaskSprite(WWW www)
    {
        if (www.error == null)
        {
            Texture2D texture = www.texture;

            if (m_indexRollingAds != null)
            {
                m_indexRollingAds.MasSprite = Sprite.Create(texture, new Rect(0, 0, texture.width, texture.height), Vector3.zero);
            }
        }
    }

    void ResLoadCompleted_BaseSprite(WWW www)
    {
        if (www.error == null)
        {
            Texture2D texture = www.texture;

            if (m_indexRollingAds != null)
            {
                m_indexRollingAds.baseSprite = Sprite.Create(texture, new Rect(0, 0, texture.width, texture.height), Vector3.zero);
            }
        }
    }

    void ResLoadCompleted_ScrollBtnIconL(WWW www)
    {
        if (www.error == null && m_imgIconLeft != null)
        {
            Texture2D texture = www.texture;

            if (m_imgIconLeft != null)
            {
                m_imgIconLeft.overrideSprite = UnityEngine.Sprite.Create(texture, new Rect(0, 0, texture.width, texture.height), Vector3.zero);
            }
        }
    }

    void ResLoadCompleted_ScrollBtnIconR(WWW www)
    {
        if (www.error == null && m_imgIconRight != null)
        {
            Texture2D texture = www.texture;

            if (m_imgIconRight != null)
            {
                m_imgIconRight.overrideSprite = UnityEngine.Sprite.Create(texture, new Rect(0, 0, texture.width, texture.height), Vector3.zero);
            }
        }
    }

    /// <summary>
    /// Loads the bundle through GeneralBundleManager and looks up the prefab by
    /// m_keyAssetBundle_BasePrefab.item, so that key must already have been set by OnLoad.
    /// </summary>
    void ResLoadCompleted_BasePrefab(WWW www)
    {
        if (www.error == null)
        {
            AssetBundle bunBasePrefab = GeneralBundleManager.LoadBundle(www);
            if (m_indexRollingAds != null)
            {
                m_indexRollingAds.enabled = true;
                m_indexRollingAds.basePrefab = bunBasePrefab.LoadAsset(m_keyAssetBundle_BasePrefab.item) as GameObject;
                m_indexRollingAds.CreateToggleDots();
            }

        }
    }

    /// <summary>
    /// Only records what must be fetched; no GameObject exists yet. Each URL goes to the loader
    /// with its version, and the matching key object is kept so that OnRead can attach the bytes.
    /// </summary>
    public override void OnLoad(JsonData js, AbstractSceneLoader loader)
    {
        m_jsondata = js;

        if (js.Contains("mask_sprite")
            && !string.IsNullOrEmpty(js["mask_sprite"].ToString()))
        {
            m_keyImg_MaskSprite = new Key_Img();
            m_keyImg_MaskSprite.Parser(js["mask_sprite"]);
            loader.AddLoadItem(m_keyImg_MaskSprite.url, m_keyImg_MaskSprite.version);
        }

        if (js.Contains("base_sprite")
            && !string.IsNullOrEmpty(js["base_sprite"].ToString()))
        {
            m_keyImg_BaseSprite = new Key_Img();
            m_keyImg_BaseSprite.Parser(js["base_sprite"]);
            loader.AddLoadItem(m_keyImg_BaseSprite.url, m_keyImg_BaseSprite.version);
        }

        // Unlike the two sprites, base_prefab is accepted whenever the key exists, even if its
        // value is empty.
        if (js.Contains("base_prefab"))
        {
            m_keyAssetBundle_BasePrefab = new Key_AssetBundle();
            m_keyAssetBundle_BasePrefab.Parser(js["base_prefab"]);
            loader.AddLoadItem(m_keyAssetBundle_BasePrefab.url, m_keyAssetBundle_BasePrefab.version);
        }

        // For side buttons the Key_Img parses the icon's url node itself, not the whole icon node.
        // A button without icon.url gets no sprite key.
        if (js.Contains(s_strJsonKey_BtnScrlL)
            && js[s_strJsonKey_BtnScrlL].Contains("icon")
            && js[s_strJsonKey_BtnScrlL]["icon"].Contains("url"))
        {
            m_keyImg_BtnScrlLSprite = new Key_Img();
            m_keyImg_BtnScrlLSprite.Parser(js[s_strJsonKey_BtnScrlL]["icon"]["url"]);
            loader.AddLoadItem(m_keyImg_BtnScrlLSprite.url, m_keyImg_BtnScrlLSprite.version);
        }

        if (js.Contains(s_strJsonKey_BtnScrlR)
            && js[s_strJsonKey_BtnScrlR].Contains("icon")
            && js[s_strJsonKey_BtnScrlR]["icon"].Contains("url"))
        {
            m_keyImg_BtnScrlRSprite = new Key_Img();
            m_keyImg_BtnScrlRSprite.Parser(js[s_strJsonKey_BtnScrlR]["icon"]["url"]);
            loader.AddLoadItem(m_keyImg_BtnScrlRSprite.url, m_keyImg_BtnScrlRSprite.version);
        }

        if (js.Contains("item")
            && !string.IsNullOrEmpty(js["item"].ToString()))
        {
            for (int i = 0; i < js["item"].Count; i++)
            {
                JsonData jsNode = js["item"][i];

                // An entry without img adds no key, which later makes ParsingItemArray reject the
                // whole array.
                if (jsNode.Contains("img"))
                {
                    Key_Img keyImg = new Key_Img();
                    keyImg.Parser(jsNode["img"]);
                    loader.AddLoadItem(keyImg.url, keyImg.version);

                    m_itemKeyImg.Add(keyImg);
                }
            }
        }
    }

    /// <summary>
    /// Reads the bytes for each key registered in OnLoad and stores them as a texture or a bundle.
    /// The error callbacks do nothing, so a failed read leaves that texture or bundle null and
    /// Parser quietly skips it.
    /// </summary>
    public override void OnRead(SceneResReader reader)
    {
        JsonData js = m_jsondata;

        if (m_keyImg_MaskSprite != null)
        {
            reader.Read(m_keyImg_MaskSprite.url, 
                delegate(ElvilorAbstractFileReader re, byte [] data){
                    m_keyImg_MaskSprite.SetTexture(data);                    
            }, 
                delegate(ElvilorAbstractFileReader re, ElvilorFileReaderErrorTpye err){
            });
        }

        if (m_keyImg_BaseSprite != null)
        {           
            reader.Read(m_keyImg_BaseSprite.url, 
                delegate(ElvilorAbstractFileReader re, byte [] data){
                    m_keyImg_BaseSprite.SetTexture(data);
                },
                delegate(ElvilorAbstractFileReader re, ElvilorFileReaderErrorTpye err){
            });
        }

        if (m_keyAssetBundle_BasePrefab != null)
        {
            reader.Read(m_keyAssetBundle_BasePrefab.url, 
                delegate(ElvilorAbstractFileReader re, byte [] data){
                    m_keyAssetBundle_BasePrefab.SetBundle(data);                
                },
                delegate(ElvilorAbstractFileReader re, ElvilorFileReaderErrorTpye err){
            });
        }

        if (m_keyImg_BtnScrlLSprite != null)
        {
            reader.Read(m_keyImg_BtnScrlLSprite.url, 
                delegate(ElvilorAbstractFileReader re, byte [] data){
                    m_keyImg_BtnScrlLSprite.SetTexture(data);              
                },
                delegate(ElvilorAbstractFileReader re, ElvilorFileReaderErrorTpye err){
            });
        }

        if (m_keyImg_BtnScrlRSprite != null)
        {
            reader.Read(m_keyImg_BtnScrlRSprite.url, 
                delegate(ElvilorAbstractFileReader re, byte [] data){
                    m_keyImg_BtnScrlRSprite.SetTexture(data);              
                },
                delegate(ElvilorAbstractFileReader re, ElvilorFileReaderErrorTpye err){
            });
        }

        // Each advert image is read on its own, and its texture ends up in the Item that
        // ParsingItemArray builds.
        foreach (Key_Img item in m_itemKeyImg)
        {
            reader.Read(item.url, delegate(ElvilorAbstractFileReader re, byte [] data){
                item.SetTexture(data);
            },
            delegate(ElvilorAbstractFileReader re, ElvilorFileReaderErrorTpye err){
            });
        }
    }
}
