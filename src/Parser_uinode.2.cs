/*
 * Defines UI node parsers that are picked by the prefix of a JSON key: the generic Parser_uinode,
 * which creates a RectTransform node and recurses into its children, plus an image node and a
 * debug log view node built on it. Each parser runs the same phases. OnLoad stores the JSON and
 * registers resources with the scene loader, OnRead pulls their bytes, and Parser creates and
 * configures the GameObject. Create fills a static table that maps type names to parser classes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Elvilor.UI;
using LitJson;
using Elvilor.Engine;

public class Parser_uidebugoutput : Parser_uinode
{
    /// <summary>
    /// 文本锚点位置
    /// </summary>
    TextAnchor m_textAnchor;

    /// <summary>
    /// 是否生成destination文件
    /// </summary>
    bool m_bLogFile;

    /// <summary>
    /// 是否在控制台查看信息
    /// </summary>
    bool m_bLogConsole;

    /// <summary>
    /// 是否屏蔽默认的双平台信息
    /// </summary>
    bool m_bLogDefault = true;

    public Parser_uidebugoutput() : base ()
    {
    }

    /// <summary>
    /// Reads the log settings before InitDebugOutputView, so the flags passed to InitLogHandler are
    /// the JSON values. log_default stays true when absent, and the other two stay false.
    /// </summary>
    public override void Parser(Transform parent)
    {
        m_gameObject = new GameObject(name);

        RectTransform rectTrans = m_gameObject.AddComponent<RectTransform>();
        rectTrans.SetParent(parent);

        ParserID(m_jsondata, m_gameObject);

        OnParsing_RectTransform(m_jsondata, rectTrans);
        OnParsing_AssetBundle(m_jsondata);
        OnParsing_Lua(m_jsondata);

        OnParsing_InitActivity(m_jsondata);

        OnParsing_DebugOutputView(m_jsondata);        
        InitDebugOutputView();
    }

    protected void OnParsing_DebugOutputView(JsonData js)
    {
        if (js.Contains("align"))
        {
            Key_TextAnchor.Parser(js["align"], out m_textAnchor);
        }

        if (js.Contains("log_default"))
        {
            m_bLogDefault = bool.Parse(js["log_default"].ToString());
        }

        if (js.Contains("log_console"))
        {
            m_bLogConsole = bool.Parse(js["log_console"].ToString());
        }

        if (js.Contains("log_file"))
        {
            m_bLogFile = bool.Parse(js["log_file"].ToString());
        }
    }

    void InitDebugOutputView()
    {
        if (m_gameObject != null)
        {
            // The new component replaces whatever DebugOutputView.instance held, so the last node
            // of this kind to be parsed becomes the shared instance.
            DebugOutputView.instance = m_gameObject.AddComponent<DebugOutputView>();
            DebugOutputView.instance.InitLogHandler(m_bLogDefault, m_bLogConsole, m_bLogFile);
        }
    }
}

public class Parser_uiimg : Parser_uinode
{
    protected Key_Img m_keyimg = null;
    protected Image m_img = null;

    public Parser_uiimg() : base()
    {

    }

    /// <summary>
    /// base.Parser already creates the GameObject and RectTransform, runs this class's
    /// OnParsing_RectTransform through the virtual call, and builds the children. The Image is
    /// added afterwards and gets its sprite from the texture read in OnRead.
    /// </summary>
    public override void Parser(Transform parent)
    {
        base.Parser(parent);

        JsonData js = m_jsondata;

        m_img = m_gameObject.AddComponent<Image>();

        ParserID(js, m_gameObject);

        OnParsing_RectTransform(js, m_rectTransform);

        if (m_keyimg != null && m_keyimg.texture != null)
        {
            m_img.sprite = Sprite.Create(m_keyimg.texture, new Rect(0, 0, m_keyimg.texture.width, m_keyimg.texture.height), Vector3.zero);
        }

        OnParsing_ImageColor(js);
        OnParsing_InitActivity(js);
    }

    /// <summary>
    /// Instead of Key_RectTransform.SetDefault, an image starts centred: anchors and pivot at (0.5,
    /// 0.5), placed at the parent's centre, 100 by 100, before transform overrides any of it.
    /// </summary>
    protected override void OnParsing_RectTransform(JsonData js, RectTransform rectTrans)
    {
        ResetImageRectTransform(rectTrans);

        if (js.Contains("transform"))
        {
            Key_RectTransform.Parser(js["transform"], rectTrans);
        }
    }

    protected void ResetImageRectTransform(RectTransform rectTrans)
    {
        rectTrans.anchoredPosition = Vector3.zero;
        rectTrans.anchorMax        = new Vector3(0.5f, 0.5f);
        rectTrans.anchorMin        = new Vector3(0.5f, 0.5f);
        rectTrans.pivot            = new Vector3(0.5f, 0.5f);
        rectTrans.sizeDelta        = new Vector2(100, 100);
    }

    /// <summary>
    /// A separate loading path: the key registers with GeneralResourceLoader, and ResLoaderAction
    /// sets the sprite when the WWW download finishes, instead of going through the loader and
    /// reader phases.
    /// </summary>
    protected void OnParsing_ImageURL(JsonData js)
    {
        if (js.Contains("url"))
        {
            m_keyimg = new Key_Img();
            m_keyimg.completed = ResLoaderAction;
            m_keyimg.Parser(js["url"]);
            GeneralResourceLoader.Add(m_keyimg);
        }
    }

    protected void OnParsing_ImageColor(JsonData js)
    {
        if (js.Contains("color"))
        {
            Color color;

            Key_Color.Parser(js["color"], out color);

            m_img.color = color;
        }
    }

    /// <summary>
    /// Needs m_img to exist; a download that finishes before Parser has added the Image only logs a
    /// message.
    /// </summary>
    void ResLoaderAction(WWW www)
    {
        if (www.error == null)
        {
            Texture2D texture = www.texture;

            if (m_img != null)
            {
                m_img.sprite = Sprite.Create(texture, new Rect(0, 0, texture.width, texture.height), Vector3.zero);
            }
            else { Debug.Log("Parser_uiimg:ResLoaderAction() m_img is null"); }
        }
    }
    
    /// <summary>
    /// The image key is created before base.OnLoad, so its URL is registered before the node's
    /// bundles, Lua and children.
    /// </summary>
    public override void OnLoad(JsonData js, AbstractSceneLoader loader)
    {
        m_jsondata = js;

        if (js.Contains("url"))
        {
            m_keyimg = new Key_Img();
            m_keyimg.Parser(js["url"]);
            loader.AddLoadItem(m_keyimg.url, m_keyimg.version);
        }
        
        base.OnLoad(js, loader);
    }

    public override void OnRead(SceneResReader reader)
    {
        JsonData js = m_jsondata;

        if (m_keyimg != null)
        {
            reader.Read(m_keyimg.url, 
                delegate(ElvilorAbstractFileReader re, byte [] data){
                    m_keyimg.SetTexture(data);                
                }, 
                delegate(ElvilorAbstractFileReader re, ElvilorFileReaderErrorTpye err){
                    Debug.LogError("ERROR：路径‘"+m_keyimg.url+"’读取失败："+err);
                });
        }

        base.OnRead(reader);
    }
}

public class Parser_uinode : Parser_Node
{
    /// <summary>
    /// Maps a type name, which is the part of a JSON key before the first underscore, to the parser
    /// class to create.
    /// </summary>
    public static Dictionary<string, Type> m_parserItems = new Dictionary<string, Type>();

    protected RectTransform m_rectTransform;

    public Parser_uinode():base()
    {

    }

    /// <summary>
    /// Dictionary.Add throws on a duplicate key, so calling Create a second time needs Destory in
    /// between.
    /// </summary>
    public static void Create()
    {
        m_parserItems.Add("uinode"     , typeof(Parser_uinode));
        m_parserItems.Add("uiimg"      , typeof(Parser_uiimg));
        m_parserItems.Add("uibutton"   , typeof(Parser_button));
        m_parserItems.Add("uitext"     , typeof(Parser_uitext));
        m_parserItems.Add("uidebugoutput", typeof(Parser_uidebugoutput));
        m_parserItems.Add("uirollingads" , typeof(Parser_RollingAds));
    }

    public static void Destory()
    {
        m_parserItems.Clear();
    }

    public override void Parser(Transform parent)
    {
        JsonData js = m_jsondata;

        m_gameObject = new GameObject(name);

        m_rectTransform = m_gameObject.AddComponent<RectTransform>();
        m_rectTransform.SetParent(parent);

        ParserID(js, m_gameObject);
        OnParsing_RectTransform(js, m_rectTransform);
        OnParsing_Lua(js);
        OnParsing_AssetBundle(js);
        OnParsing_InitActivity(js);
        // Children are built last and are parented to this node's transform.
        OnParsing_Children(m_gameObject.transform);
    }

    protected virtual void OnParsing_RectTransform(JsonData js, RectTransform rectTrans)
    {
        Key_RectTransform.SetDefault(rectTrans);

        if (js.Contains("transform"))
        {
            Key_RectTransform.Parser(js["transform"], rectTrans);
        }
    }

    /// <summary>
    /// Rebuilds m_children from the JSON keys. A key such as uiimg_logo uses the prefix uiimg, and
    /// a key with no underscore is used whole. Keys whose prefix is not found in
    /// Parser_Canvas.m_parserItems are skipped. Each child keeps the full key as its name and loads
    /// its own sub-node recursively.
    /// </summary>
    protected override void OnLoad_children(JsonData js, AbstractSceneLoader loader)
    {
        m_children = new List<Parser_Node>();

        foreach (string key in js.Keys)
        {
            string[] subtoks = new string[1];

            int iIdx = key.IndexOf('_');

            subtoks[0] = (iIdx == -1 ? key : key.Substring(0, iIdx));

            Type type = null;
              
			if (subtoks.Length >= 1 && Parser_Canvas.m_parserItems.TryGetValue(subtoks[0],out type))
            {
                Parser_uinode itemNode = Activator.CreateInstance(type) as Parser_uinode;
                
                itemNode.name = key;
                itemNode.OnLoad(js[key], loader);

                m_children.Add(itemNode);
            }
        }
    }

    public override void OnLoad(JsonData js, AbstractSceneLoader loader)
    {
        m_jsondata = js;

        OnLoad_bun(js, loader);
        OnLoad_lua(js, loader);
        OnLoad_children(js, loader);
    }

    public override void OnRead(SceneResReader reader)
    {
        JsonData js = m_jsondata;
        
        // OnRead needs OnLoad to have stored the JSON first; otherwise it throws.
        if(m_jsondata == null)
        {
            throw new Exception();
        }
        
        OnRead_bun(m_jsondata, reader);
        OnRead_lua(m_jsondata, reader);
        OnRead_children(reader);
    }
}
