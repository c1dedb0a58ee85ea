/*
 * Builds UI canvas nodes and buttons from JSON. Parser_Canvas keeps its own registry of UI child
 * types: it creates each registered child in OnLoad and reads their resources in OnRead. In Parser
 * it makes a GameObject with Canvas, CanvasScaler and GraphicRaycaster, sets the render and scale
 * modes and the reference resolution, then builds its children. Parser_button adds a click script
 * to an image node, queuing and reading that script around the base calls.
 */
using LitJson;
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
public class Parser_Canvas : Parser_Node
{
    /// <summary>
    /// Dictionary.Add throws on a duplicate key, so calling Create twice without Destory fails.
    /// This registry is separate from Parser_Node's private one.
    /// </summary>
    public static void Create()
    {
        m_parserItems.Add("uinode", typeof(Parser_uinode));
        m_parserItems.Add("uiimg", typeof(Parser_uiimg));
        m_parserItems.Add("uibutton", typeof(Parser_button));
        m_parserItems.Add("uitext", typeof(Parser_uitext));
        m_parserItems.Add("uidebugoutput", typeof(Parser_uidebugoutput));
        m_parserItems.Add("uirollingads", typeof(Parser_RollingAds));
    }

    public static void Destory()
    {
        m_parserItems.Clear();
    }


    public static Dictionary<string, Type> m_parserItems = new Dictionary<string, Type>();

    public override void Parser(Transform parent)
    {
        JsonData js = m_jsondata;
        m_gameObject = new GameObject(name);

        RectTransform rt = m_gameObject.AddComponent<RectTransform>();
        ((Transform)rt).SetParent(parent);
        Canvas can = m_gameObject.AddComponent<Canvas>();
        CanvasScaler cans = m_gameObject.AddComponent<CanvasScaler>();
        GraphicRaycaster gr = m_gameObject.AddComponent<GraphicRaycaster>();
        ParserID(js, m_gameObject);
        Key_Transform.SetDefault(m_gameObject.transform);
        if (js.Contains("transform"))
        {
            Key_Transform.Parser(js["transform"], m_gameObject.transform);
        }
        // Overlay is the default; an unknown or non-string "mode" keeps overlay, and the scale
        // mode below falls back the same way.
        can.renderMode = RenderMode.ScreenSpaceOverlay;
        if (js.Contains("mode") && js["mode"].IsString)
        {
            switch (js["mode"].ToString())
            {
                case "world":
                    can.renderMode = RenderMode.WorldSpace;
                    break;
                case "camera":
                    can.renderMode = RenderMode.ScreenSpaceCamera;
                    break;
                case "overlay":
                default:
                    can.renderMode = RenderMode.ScreenSpaceOverlay;
                    break;
            }
        }

        cans.uiScaleMode = CanvasScaler.ScaleMode.ScaleWithScreenSize;
        if (js.Contains("scalemode") && js["scalemode"].IsString)
        {
            switch (js["scalemode"].ToString())
            {
                case "constantpixel":
                    cans.uiScaleMode = CanvasScaler.ScaleMode.ConstantPixelSize;
                    break;
                case "constantphysical":
                    cans.uiScaleMode = CanvasScaler.ScaleMode.ConstantPhysicalSize;
                    break;
                case "scalewithscreen":
                default:
                    cans.uiScaleMode = CanvasScaler.ScaleMode.ScaleWithScreenSize;
                    break;
            }
        }

        // "reference" is a "width,height" string: "720,1280" gives 720x1280. A missing, malformed
        // or "0,0" value falls back to 1080x1920, because ParserVector2 returns zero on failure.
        Vector2 referenceResolution = ParserVector2("reference", js);
        if (referenceResolution == Vector2.zero)
        {
            referenceResolution = new Vector2(1080, 1920);
        }
        cans.referenceResolution = referenceResolution;

        // Unlike Parser_Node.Parser, no trigger or bundle step runs here, and Lua is attached
        // before the children are built.
        OnParsing_Lua(js);
        OnParsing_InitActivity(js);
        OnParsing_Children(m_gameObject.transform);
    }

    /// <summary>
    /// The bundle is not reset or parsed here, so OnRead_bun finds m_bundle null unless it was set
    /// elsewhere.
    /// </summary>
    public override void OnLoad(JsonData js, AbstractSceneLoader loader)
    {
        m_jsondata = js;
        OnLoad_lua(js, loader);
        m_children = new List<Parser_Node>();

        // Keys are matched by the text before the first underscore, so "uibutton_ok" creates a
        // Parser_button named "uibutton_ok". Unmatched keys are skipped.
        foreach (string key in js.Keys)
        {
            string[] s = key.Split('_');
            if (s.Length >= 1 && m_parserItems.ContainsKey(s[0]))
            {
                // Each registered type must derive from Parser_uinode, since the cast result is
                // used without a null check. A child is added to the list only after its own
                // OnLoad completes.
                Parser_uinode node = Activator.CreateInstance(m_parserItems[s[0]]) as Parser_uinode;
                node.name = key;
                node.OnLoad(js[key], loader);
                m_children.Add(node);
            }
        }
    }

    public override void OnRead(SceneResReader reader)
    {
        JsonData js = m_jsondata;
        // Reads the bundle, then the Lua script, then the children; each read fills data that
        // Parser uses later.
        OnRead_bun(m_jsondata, reader);
        OnRead_lua(m_jsondata, reader);
        OnRead_children(reader);
    }
}
public class Parser_button : Parser_uiimg
{
    private LUA_Button m_button;
    protected Key_Lua m_luaOnClick;
    public override void Parser(Transform parent)
    {
        JsonData js = m_jsondata;
        // base.Parser builds the image and its children.
        base.Parser(parent);
        // LUA_Button is added after base.Parser so that m_gameObject and m_img already exist.
        m_button = m_gameObject.AddComponent<LUA_Button>();
        m_button.image = m_img;
        if (m_luaOnClick != null)
        {
            m_button.luaStr = m_luaOnClick.lua;
            m_button.InitButtonNativeLUA();
        }
    }

    public override void OnLoad(JsonData js, AbstractSceneLoader loader)
    {
        m_jsondata = js;
        // Inline (non-file) scripts are neither queued nor read; Parser passes their text straight
        // to the button.
        if (js.Contains("onclick"))
        {
            m_luaOnClick = new Key_Lua();
            m_luaOnClick.Parser(js["onclick"]);
            if (m_luaOnClick.isFile)
            {
                loader.AddLoadItem(m_luaOnClick.url, m_luaOnClick.version);
            }
        }
        // The base runs last, so the image node's own loads are queued after the click script.
        base.OnLoad(js, loader);
    }

    public override void OnRead(SceneResReader reader)
    {
        JsonData js = m_jsondata;
        // Fills m_luaOnClick's text before base.OnRead reads the image node's resources.
        if (m_luaOnClick != null && m_luaOnClick.isFile)
        {
            reader.Read(m_luaOnClick.url,
                (re, data) => {
                    m_luaOnClick.setLua(data);
                },
                (re, err) =>
                {
                    Debug.LogError("ERROR：路径‘" + m_luaOnClick.url + "’读取失败：" + err);
                }
            );
        }
        base.OnRead(reader);
    }
}
