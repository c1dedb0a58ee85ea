/*
 * Builds a UI Text node from JSON in three steps that must run in order. OnLoad stores the JSON
 * and either queues a font asset bundle from "fnt" or falls back to the built-in Arial font.
 * OnRead loads the Font from that bundle into m_font. Parser then creates the GameObject with a
 * RectTransform and a Text, applies the optional text, style, size, color, spacing, rich text and
 * alignment keys, and finally builds the shared Lua, asset bundle, activity and child parts.
 */
using UnityEngine;
using UnityEngine.UI;
using LitJson;
using DG.Tweening;
using System;
using Elvilor.Engine;


/// <summary>
/// UI text
/// </summary>
public class Parser_uitext : Parser_uinode
{

    protected Key_AssetBundle m_keyAssetBundleFont;
    protected Text m_compText;

    protected Font m_font;

    public Parser_uitext()
    {
    }

    public override void Parser(Transform parent)
    {
        JsonData js = m_jsondata;

        //创建GameObject
        GameObject go = new GameObject(name);
        m_gameObject = go;
        RectTransform rect = go.AddComponent<RectTransform>();
        // With a null parent the text object becomes a scene root.
        rect.SetParent(parent);

        ParserID(js, go);
        
        //Transform
        Key_RectTransform.SetDefault(rect);             //默认
        if (js.Contains("transform"))
        {
            Key_RectTransform.Parser(js["transform"], rect);
        }

        //Text
        m_compText = go.AddComponent<Text>();
        if (js.Contains("text"))
        {
            m_compText.text = js["text"].ToString();
        }
        // m_font stays null when the font bundle fails to read, because the error callback does
        // nothing, and the Text keeps its default font.
        if (m_font != null)
        {
            m_compText.font = m_font;
        }

        // font style //
        if (js.Contains("fnt_style"))
        {
            Key_FontStyle.Parser(js["fnt_style"], out var fontStyle);
            m_compText.fontStyle = fontStyle;
        }

        // font size //
        if (js.Contains("fnt_size") &&
            int.TryParse(js["fnt_size"].ToString(), out var fontSize))
        {
            // Only whole numbers are accepted: "24" sets size 24, while "24.5" fails TryParse and
            // leaves the default size.
            m_compText.fontSize = fontSize;
        }

        if (js.Contains("color"))
        {
            Color color;
            if (Key_Color.Parser(js["color"].ToString(), out color))
                m_compText.color = color;
        }
        if (js.Contains("line_spacing"))
        {
            if (float.TryParse(js["line_spacing"].ToString(), out var lineSpacing))
            {
                m_compText.lineSpacing = lineSpacing;
            }
        }
        else
        {
            // A missing key sets spacing to 1, but a present value that fails to parse leaves the
            // Text's own default.
            m_compText.lineSpacing = 1;
        }
        if (js.Contains("rich"))
        {
            // bool.Parse throws a FormatException on any value other than "true" or "false".
            m_compText.supportRichText = bool.Parse(js["rich"].ToString());
        }
        if (js.Contains("align") &&
            Key_TextAnchor.Parser(js["align"], out var alignment))
        {
            m_compText.alignment = alignment;
        }


        // Children are built last, after this node's own components, with this RectTransform as
        // their parent.
        OnParsing_Lua(js);
        OnParsing_AssetBundle(js);
        OnParsing_InitActivity(js);

        OnParsing_Children(rect);
    }

    private void OnLoadFontResCompleted(WWW www)
    {
        // Download errors are ignored; otherwise the bundle's font is applied straight to the
        // existing Text.
        if (www.error != null) return;
        //印入AB包
        AssetBundle bundle = GeneralBundleManager.LoadBundle(www);
        if (m_compText != null)
        {
            m_compText.font = bundle.LoadAsset<Font>(m_keyAssetBundleFont.item);
        }
    }

    public override void OnLoad(JsonData js, AbstractSceneLoader loader)
    {
        m_jsondata = js;
        //load font
        if (js.Contains("fnt"))
        {
            m_keyAssetBundleFont = new Key_AssetBundle();
            m_keyAssetBundleFont.Parser(js["fnt"]);
            loader.AddLoadItem(m_keyAssetBundleFont.url, m_keyAssetBundleFont.version);
        }
        else
        {
            // Without "fnt", Unity's built-in Arial is assigned now and applied in Parser.
            m_font = Resources.GetBuiltinResource<Font>("Arial.ttf");
        }

        //load sub node
        base.OnLoad(js, loader);
    }

    public override void OnRead(SceneResReader reader)
    {
        JsonData js = m_jsondata;
        // The base class reads its resources before the font bundle is requested.
        base.OnRead(reader);
        if (m_keyAssetBundleFont != null)
        {
            reader.Read(m_keyAssetBundleFont.url,
                       (re, data) =>
                       {
                           m_keyAssetBundleFont.SetBundle(data);
                           // The font asset named by the key's item is stored for Parser, which
                           // runs after reading has finished.
                           m_font = m_keyAssetBundleFont.bun.LoadAsset<Font>(m_keyAssetBundleFont.item);
                       }, 
                       (re, err) =>
                       {

                       });
        }

        //sub node
        OnRead_children(reader);
    }
}
