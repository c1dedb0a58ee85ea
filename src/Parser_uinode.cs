/*
 * Base of the JSON scene-node tree and its three-phase lifecycle. OnLoad stores a node's JSON,
 * queues its "lua" and "bun" files with AbstractSceneLoader and recursively creates children.
 * OnRead fetches those files through SceneResReader into Key_Lua and Key_AssetBundle. Parser then
 * creates the GameObject, applies id, transform, trigger, bundle, Lua and active state, and
 * recurses. Each phase depends on the one before, so they must run in that order over the whole
 * tree. Child types come from a static registry that Create fills and Destory clears.
 */
using LitJson;
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public abstract class Parser_Abstract
{
    private string m_name = null;
    public string name
    {
        get
        {
            return m_name;
        }
        set
        {
            m_name = value;
        }
    }
    public abstract void Parser(Transform parent);
    public abstract void OnLoad(JsonData js, AbstractSceneLoader loader);
    public abstract void OnRead(SceneResReader reader);

    /// <summary>
    /// Set by OnLoad and later read by Parser and OnRead, including in subclasses.
    /// </summary>
    protected JsonData m_jsondata;
}

public class Parser_Node : Parser_Abstract
{
    protected string m_id;
    public string id
    {
        get
        {
            return m_id;
        }
        set
        {
            m_id = value;
        }
    }
    public static void Create()
    {
        m_parserItems.Add("node", typeof(Parser_Node));
        m_parserItems.Add("canvas", typeof(Parser_Canvas));
    }
    public static void Destory()
    {
        m_parserItems.Clear();
    }

    /// <summary>
    /// Private, so Parser_Canvas's public registry of the same name is separate. A key prefix
    /// resolves only against the registry of the class whose OnLoad runs.
    /// </summary>
    private static Dictionary<string, Type> m_parserItems = new Dictionary<string, Type>();
    protected Key_Lua m_lua;
    protected Key_AssetBundle m_bundle;
    protected LUA_Behaviour m_luaB;
    protected GameObject m_gameObject;

    protected List<Parser_Node> m_children;

    private Key_Trigger m_trigger;

    /// <summary>
    /// Needs OnLoad (for m_jsondata and m_children) and OnRead (for the Lua text and the loaded
    /// bundle) to have run first; a null m_children would throw in OnParsing_Children.
    /// </summary>
    public override void Parser(Transform parent)
    {
        JsonData js = m_jsondata;
        if(js == null)
        {
            js = m_jsondata;
        }
        m_gameObject = new GameObject(name);
        m_gameObject.transform.SetParent(parent);
        ParserID(js, m_gameObject);
        
        // Every step from here needs m_gameObject, and children are built last, under this node's
        // transform.
        OnParsing_Transform(js);
        OnParsing_Trigger(js);
        OnParsing_AssetBundle(js);
        OnParsing_Lua(js);
        OnParsing_InitActivity(js);
        OnParsing_Children(m_gameObject.transform);
    }

    protected virtual void OnParsing_Children(Transform transform)
    {
        foreach (var child in m_children)
        {
            child.Parser(transform);
        }
    }

    protected void OnParsing_Trigger(JsonData js)
    {
        // A trigger whose shape is missing or unknown adds nothing. Otherwise a kinematic
        // Rigidbody goes on this node, plus a trigger collider for geometry shapes.
        if (js.Contains("trigger"))
        {
            m_trigger = new Key_Trigger();
            if (m_trigger.Parser(js["trigger"]))
            {
                if (m_trigger.m_ColliderInfo != null)
                {
                    ColliderInfo.InitCollider(m_gameObject, m_trigger.m_eColliderShape, m_trigger.m_ColliderInfo);
                }
            }
        }
    }

    protected void OnParsing_InitActivity(JsonData js)
    {
        if (js.Contains("active"))
        {
            // The cast needs a JSON boolean. Because this runs before children are built, an
            // inactive node still gets its whole subtree created beneath it.
            bool active = (bool)js["active"];
            m_gameObject.SetActive(active);
        }
    }

    protected void ParserID(JsonData js, GameObject go)
    {
        // Only nodes with an "id" are registered with IDManager, keyed by the id text.
        if (js.Contains("id"))
        {
            m_id = js["id"].ToString();
            IDManager.Add(m_id, go);
        }
    }

    protected void OnParsing_Transform(JsonData js)
    {
        Key_Transform.SetDefault(m_gameObject.transform);
        if (js.Contains("transform"))
        {
            Key_Transform.Parser(js["transform"], m_gameObject.transform);
        }
    }

    protected void OnParsing_Lua(JsonData js)
    {
        // m_lua is set only by OnLoad when "lua" exists; for file scripts, its text must have been
        // filled by OnRead.
        if(m_lua != null)
        {
            m_luaB = m_gameObject.AddComponent<LUA_Behaviour>();
            ParserManager.RegisterLuaBehaviour(m_luaB);
            m_luaB.Init(m_lua.lua, null);
        }
    }

    protected void OnParsing_AssetBundle(JsonData js)
    {
        // bun stays null until OnRead's SetBundle succeeds, so a failed read silently skips the
        // instance. The spawned object is reset with Key_Transform.SetDefault under this node.
        if(m_bundle != null && m_bundle.bun != null)
        {
            GameObject go = UnityEngine.Object.Instantiate(m_bundle.bun.LoadAsset(m_bundle.item)) as GameObject;
            go.transform.SetParent(m_gameObject.transform);
            Key_Transform.SetDefault(go.transform);
            if (m_luaB != null)
            {
                m_luaB.OnLoadBundle();
            }
        }
    }
    void AssetLoadProgress(float progress)
    {
    }

    protected Vector3 ParserVector3(string key, JsonData js)
    {
        // Expects a comma-separated string: "1,2,3" gives (1,2,3). A JSON array, a wrong count
        // such as "1,2", or text that float.Parse rejects all return Vector3.zero, which callers
        // cannot tell from a real zero.
        if(js.Contains(key) && js[key].IsString)
        {
            string val = (string)js[key];
            string[] v3 = val.Split(',');
            if(v3.Length == 3)
            {
                try
                {
                    Vector3 v = new Vector3(float.Parse(v3[0]), float.Parse(v3[1]), float.Parse(v3[2]));
                    return v;
                }
                catch (Exception e)
                {

                }
            }
        }
        return Vector3.zero;
    }

    protected Vector2 ParserVector2(string key, JsonData js)
    {
        if (js.Contains(key) && js[key].IsString)
        {
            string val = (string)js[key];
            string[] v3 = val.Split(',');
            // Same rules as ParserVector3, but exactly two parts are needed: "3,4" gives (3,4).
            if (v3.Length == 2)
            {
                try
                {
                    Vector2 v = new Vector2(float.Parse(v3[0]), float.Parse(v3[1]));
                    return v;
                }
                catch (Exception e)
                {

                }
            }
        }
        return Vector2.zero;
    }

    protected void OnLoad_lua(JsonData js, AbstractSceneLoader loader)
    {
        if(js.Contains("lua"))
        {
            m_lua = new Key_Lua();
            m_lua.Parser(js["lua"]);
            if(m_lua.isFile)
            {
                loader.AddLoadItem(m_lua.url, m_lua.version);
            }
        }
    }
    protected void OnLoad_bun(JsonData js, AbstractSceneLoader loader)
    {
        if (js.Contains("bun"))
        {
            m_bundle = new Key_AssetBundle();
            m_bundle.Parser(js["bun"]);
            loader.AddLoadItem(m_bundle.url, m_bundle.version);
        }
    }

    protected virtual void OnLoad_children(JsonData js, AbstractSceneLoader loader)
    {
        // Replaced on each OnLoad, so reloading drops any earlier children.
        m_children = new List<Parser_Node>();
        foreach (string key in js.Keys)
        {
            string[] s = key.Split('_');
            if (s.Length >= 1 && m_parserItems.ContainsKey(s[0]))
            {
                Parser_Node node = Activator.CreateInstance(m_parserItems[s[0]]) as Parser_Node;
                node.name = key;
                // Added before its own OnLoad runs, unlike in Parser_Canvas, so a child whose
                // OnLoad throws stays in the list.
                m_children.Add(node);
                node.OnLoad(js[key], loader);
            }
            else
            {

            }
        }
    }
    public override void OnLoad(JsonData js, AbstractSceneLoader loader)
    {
        m_jsondata = js;
        // Reset so that reloading JSON without "lua" or "bun" does not keep the previous script or
        // bundle.
        m_lua = null;
        m_bundle = null;
        OnLoad_lua(js, loader);
        OnLoad_bun(js, loader);
        OnLoad_children(js, loader);
    }
    protected void OnRead_lua(JsonData js, SceneResReader reader)
    {
        if(m_lua != null)
        {
            // Inline scripts are logged as errors and not read, but m_lua stays set, so
            // OnParsing_Lua still initialises with its text.
            if (m_lua.isFile)
            {
                reader.Read(m_lua.url,
                    (rea, data) => {
                        m_lua.setLua(data);
                    },
                    (rea, err) =>
                    {
                        Debug.LogError("lua:" + m_lua.lua + "   加载错误。");
                    }
                );
            }
            else
            {
                Debug.LogError("lua:" + m_lua.lua + "   节点上的脚本必须为lua文件脚本。");
            }
        }
    }
    protected void OnRead_bun(JsonData js, SceneResReader reader)
    {
        if (m_bundle != null)
        {
            // Reads back the same url that OnLoad queued; on failure bun stays unset and Parser
            // skips the bundle.
            reader.Read(m_bundle.url,
                (rea, data) => {
                    m_bundle.SetBundle(data);
                },
                (rea, err) =>
                {
                    Debug.LogError("bundle:" + m_bundle.url + "   加载错误。");
                }
            );
        }
    }

    protected virtual void OnRead_children(SceneResReader reader)
    {
        if (m_children != null)
        {
            foreach (var child in m_children)
            {
                child.OnRead(reader);
            }
        }
    }

    public override void OnRead(SceneResReader reader)
    {
        JsonData js = m_jsondata;
        OnRead_lua(js, reader);
        OnRead_bun(js, reader);
        OnRead_children(reader);
    }
}
