/*
 * Load key for an image, parsed from "path|version" like the other file keys. A static texture
 * cache decodes each url only once. SetTexture takes the downloaded bytes after Parser has set the
 * url, and Destory destroys every cached texture and empties the cache.
 */
using System;
using System.Text.RegularExpressions;
using System.Collections.Generic;
using LitJson;
using UnityEngine;

public class Key_Img : Key_LoadAbstract {

    private static Dictionary<string, Texture2D> m_Imgs = new Dictionary<string, Texture2D>();
	private Texture2D m_texture;

    public static void Destory() {
        foreach (var item in m_Imgs) {
            try {
                // Destroying these textures invalidates the texture held by every key that still
                // refers to one.
                MonoBehaviour.Destroy(item.Value);
            } catch (Exception ex) {
                Debug.LogError(ex.ToString());
            }
        }
        m_Imgs.Clear();
    }

	public void SetTexture(byte[] data){
        try {
            if (!m_Imgs.ContainsKey(m_url)) {

                // The zero-size texture is a placeholder that LoadImage resizes to the decoded
                // image's dimensions.
                m_texture = new Texture2D(0, 0);
                ImageConversion.LoadImage(m_texture, data);
                m_Imgs.Add(m_url, m_texture);
            } else {
                // A repeated url reuses the cached texture, so data is ignored and instances share
                // one Texture2D.
                m_texture = m_Imgs[m_url];
            }
        } catch (System.Exception ex) {
            Debug.LogError(m_url+"\n" + ex.ToString());
        }
	}

	public Texture2D texture { get { return m_texture; } }

	public override void Parser(LitJson.JsonData js){
		if (js.IsString) {
			string str = (string)js;
            foreach (Match m in Regex.Matches(str, @"\|\-?\d*\d$")) {
                var version_str = m.ToString();
                str = str.Substring(0, str.Length - version_str.Length);
                try {
                    this.version = int.Parse(version_str.Substring(1, version_str.Length - 1));
                } catch (System.Exception) {
                    this.version = 0;
                }
            }

			//相对路径
			if (str.Substring (0, 1).Equals ("/")) {
				string ref_url = ScenePageManager.GetCurrentScenePage ().url;
				ref_url = ref_url.Substring (0, ref_url.LastIndexOf ('/'));
				str = ref_url + str;
			}
            this.m_url = str;
		}
	}
}
