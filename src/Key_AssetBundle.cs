/*
 * Load key for an asset bundle, parsed from "path|item|version" with the platform folder filled
 * in. A static cache builds each url's bundle from bytes only once. SetBundle is called with
 * downloaded data after Parser has set the url, and Destory unloads every cached bundle and
 * empties the cache.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using LitJson;

public class Key_AssetBundle : Key_LoadAbstract {

    private static Dictionary<string, AssetBundle> m_bundles = new Dictionary<string, AssetBundle>();
    private AssetBundle m_bun;
    private string m_item;

    public static void Destory() {
        foreach (var item in m_bundles) {
            try {
                // Unload(false) leaves objects already loaded from the bundle alive, unlike
                // GeneralBundleManager.Clear.
                item.Value.Unload(false);
            } catch (Exception ex) {
                Debug.LogError(ex.ToString());
            }
        }
        m_bundles.Clear();
    }

    /// <summary>
    /// Later keys with an already cached url reuse that bundle and ignore data. Errors, including a
    /// null url, are only logged and leave bun as it was.
    /// </summary>
    public void SetBundle(byte[] data) {
        try {
            if (!m_bundles.ContainsKey(m_url)) {
                m_bun = AssetBundle.LoadFromMemory(data);
                m_bundles.Add(m_url, m_bun);
            } else {
                m_bun = m_bundles[m_url];
            }
        } catch (System.Exception ex) {
            Debug.LogError(m_url+"\n" +ex.ToString());
        }
    }


    public AssetBundle bun { get { return m_bun; } }

    public string item { get { return m_item; }
        set {
            m_item = value;
        } }

    /// <summary>
    /// Example on iOS: "##/ui.ab|Panel|2" gives url "iOS/ui.ab", item "Panel" and version 2. A
    /// non-numeric version becomes 0.
    /// </summary>
    public void Parser(string js_str) {
        switch (Application.platform) {
            case RuntimePlatform.WindowsEditor:
            case RuntimePlatform.Android:
                js_str = js_str.Replace("##", "Android");
                break;
            case RuntimePlatform.IPhonePlayer:
            case RuntimePlatform.OSXEditor:
                js_str = js_str.Replace("##", "iOS");
                break;
        }

        //相对路径
        if (js_str.Substring(0, 1).Equals("/")) {
            string ref_url = ScenePageManager.GetCurrentScenePage().url;
            ref_url = ref_url.Substring(0, ref_url.LastIndexOf('/'));
            js_str = ref_url + js_str;
        }

        string[] sp = js_str.Split(new char[] {
            '|'
        });

        if (sp.Length < 3) {
            Debug.LogError("Parser_AssetBundle 解析AssetBundle错误");
            return;
        }

        m_url = sp[0];
        m_item = sp[1];
        try {
            this.version = int.Parse(sp[2]);
        } catch (System.Exception) {
            this.version = 0;
        }
    }

    public override void Parser(LitJson.JsonData js) {
        if (js.IsString) {
            Parser((string)js);
        }

    }
}
