/*
 * Builds a scene from a JSON object in three static phases that must run in order: OnLoad queues
 * resources on the loader and creates a parser for each key whose prefix before "_" was registered
 * by Init; OnRead passes the loaded data to the Lua script, the scanning parser and each node;
 * ParserMain sets up global Lua, builds the optional parsers and every node, then runs the global
 * Lua events. All state lives in static fields, so nodes add up across OnLoad calls until Destory
 * clears them. It also tracks LUA_Behaviour instances until their start callbacks have been
 * raised.
 */
using UnityEngine;
using System.Collections.Generic;
using LitJson;
using System;
using DG.Tweening;
using Elvilor.Engine;


/// <summary>
/// Parser manager.
/// </summary>
public class ParserManager
{
    // parser list //
    static List<Parser_Node> m_nodes = new List<Parser_Node>();
    /// <summary>
    /// Kept parallel to m_nodes, so index i holds the JSON for m_nodes[i].
    /// </summary>
    static List<JsonData> m_nodesJson = new List<JsonData>();
    static Parser_Scanning m_scanning = null;

    /// <summary>
    /// parser type list
    /// </summary>
    private static Dictionary<string, System.Type> m_parserItems = new Dictionary<string, System.Type>();

    private static List<LUA_Behaviour> m_listLuaBehaviours = new List<LUA_Behaviour>();

    static Key_Lua m_lua = null;
    static bool m_isloadLua = false;


    /// <summary>
    /// parser init
    /// </summary>
    public static void Init()
    {
        // Dictionary.Add throws on a duplicate key, so calling Init twice without Destory in
        // between fails.
        m_parserItems.Add("node", typeof(Parser_Node));
        m_parserItems.Add("canvas", typeof(Parser_Canvas));
    }

    public static void Destory()
    {
        m_nodes.Clear();
        m_nodesJson.Clear();

        m_scanning = null;

        m_listLuaBehaviours.Clear();
        // The type table is cleared as well, so Init must run again before the next OnLoad.
        m_parserItems.Clear();
    }

    /// <summary>
    /// Raises the load event.
    /// </summary> 
    public static void OnLoad(JsonData js, AbstractSceneLoader loader, ref bool bActiveInit)
    {
        // Reset on each load so that a scene without "lua_init" does not reuse the previous
        // scene's script.
        m_lua = null;

        if (js.Contains("loading_res"))
        {
            JsonData loadRes = js["loading_res"];
            for (int i = 0; i < loadRes.Count; i++)
            {
                string str = loadRes[i].ToString();
                Key_LoadAbstract key;
                // Strings beginning with "/##" become asset bundle keys and all others image keys;
                // both are queued by url and version.
                if (str.Substring(0, 3) == "/##")
                {
                    key = new Key_AssetBundle();
                }
                else
                {
                    key = new Key_Img();
                }
                key.Parser(loadRes[i]);
                loader.AddLoadItem(key.url, key.version);
            }
        }
        if (js.Contains("lua_init"))
        {
            m_lua = new Key_Lua();
            m_lua.Parser(js["lua_init"]);
            // Only a file-backed script is queued for download; otherwise no load item is added.
            m_isloadLua = m_lua.isFile;
            if (m_lua.isFile)
            {
                loader.AddLoadItem(m_lua.url, m_lua.version);
            }
        }

        if (js.Contains("scanning"))
        {
            m_scanning = new Parser_Scanning();
            m_scanning.OnLoad(js["scanning"], loader);
        }

        // is it a json object
        if (!js.IsObject)
        {
            return;
        }

        foreach (string key in js.Keys)
        {
            // split the id and the key name
            string[] keys = key.Split(new char[] { '_' });
            // For example "canvas_3" splits into "canvas" and "3", so it is created as
            // Parser_Canvas and named "canvas_3", while "node" maps to Parser_Node.
            if ((keys.Length >= 1) && m_parserItems.ContainsKey(keys[0]))
            {
                // crate the parser component //
                Parser_Node prer = Activator.CreateInstance(m_parserItems[keys[0]]) as Parser_Node;
                prer.name = key;
                m_nodes.Add(prer);

                // Added in the same step as the node so the two lists keep matching indices.
                m_nodesJson.Add(js[key]);

                // load res //
                prer.OnLoad(js[key], loader);
            }
            else // normal key
            {
                switch (keys[0])
                {
                    case "active":
                        // bool.Parse accepts only "true" or "false", in any case, and throws on
                        // anything else; keys such as "loading_res" reach this switch and are
                        // ignored.
                        bActiveInit = bool.Parse(js[key].ToString());
                        break;
                }
            }
        }
    }

    /// <summary>
    /// Raises the read event.
    /// </summary>
    public static void OnRead(JsonData js, SceneResReader reader)
    {
        if (m_lua != null && m_lua.isFile)
        {
            reader.Read(m_lua.url, (rea, data) =>
            {
                // The downloaded data is handed to setLua; ParserMain later reads the script text
                // from m_lua.lua.
                m_lua.setLua(data);
            }, (rea, err) =>
            {
                Debug.LogError("lua:" + m_lua.lua + "   主场景脚本加载错误。");
            });
        }

        if (m_scanning != null)
        {
            m_scanning.OnRead(reader);
        }

        // parser the node inside //
        for (int i = 0; i < m_nodes.Count; i++)
        {
            Parser_Node cur = m_nodes[i];
            JsonData curJs = m_nodesJson[i];


            // Nodes read their resources in the order their keys were enumerated in OnLoad.
            cur.OnRead(reader);
        }
    }

    /// <summary>
    /// Read json data to parser the scene.
    /// </summary>
    public static void ParserMain(JsonData js, ref bool bCanvasInitActivity)
    {
        // init lua first
        if(m_lua != null)
        {
            // The source is assigned before InitLuaGlobalEvents is called and before any node is
            // built.
            LUAManager.instance.GlobalEventSrcCode = m_lua.lua;


            LUAManager.InitLuaGlobalEvents();
        }

        if(js.Contains("video_recording"))
        {
            var vr = new Parser_VideoRecording();
            vr.jd = js["video_recording"];
            // These parsers take their JSON through jd and are built with a null parent.
            vr.Parser(null);
        }

        if(js.Contains("shots_share"))
        {
            var sand = new Parser_ShotsAndShare();
            sand.jd = js["shots_share"];
            sand.Parser(null);
        }

        if (m_scanning != null)
            m_scanning.Parser(null);

        for (int i = 0; i < m_nodes.Count; i++)
        {
            Parser_Node cur = m_nodes[i];
            JsonData   curJs = m_nodesJson[i];

            // A null parent makes each top-level node a scene root.
            cur.Parser(null);
        }

        // Runs only after every node has been built, then raises OnScriptLoaded if a handler is
        // set.
        LUAManager.LuaGlobalRun();


        // lua onload event //
        if (LUAManager.instance.OnScriptLoaded != null)
            LUAManager.instance.OnScriptLoaded();
    }

    /// <summary>
    /// Returns true on an empty list, including after RaiseLuaEvent_Start has cleared it.
    /// </summary>
    public static bool IsRegisteredLuaBehaviourInitializeFinished()
    {
        foreach(var r in m_listLuaBehaviours)
        {
            if (!r.is_initialized) return false;
        }
        return true;
    }

    public static void RegisterLuaBehaviour(LUA_Behaviour luaBehaviour)
    {
        m_listLuaBehaviours.Add(luaBehaviour);
    }

    public static void UnregisterLuaBehaviour(LUA_Behaviour luaBehaviour)
    {
        m_listLuaBehaviours.Remove(luaBehaviour);
    }

    // lua-init //
    public static void RaiseLuaEvent_Start()
    {
        foreach (var r in m_listLuaBehaviours)
        {
            // Destroyed behaviours compare equal to null under Unity's equality check and are
            // skipped.
            if (r == null) continue;
            r.lua_start?.Invoke();
        }
        // Clearing the list means each registered behaviour gets lua_start at most once per
        // registration.
        m_listLuaBehaviours.Clear();
    }
}
