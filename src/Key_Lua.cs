/*
 * Lua reference key: either a .lua file url with an optional "|n" version, or inline source. A
 * file's text arrives later through setLua.
 */
using System;
using System.Text.RegularExpressions;
using LitJson;
using UnityEngine;
using System.Text;

public class Key_Lua : Key_LoadAbstract {

	private bool m_isFile;
	private string m_lua;

	public bool isFile { get { return m_isFile; } }

    /// <summary>
    /// Decodes the downloaded file bytes as UTF-8.
    /// </summary>
    public void setLua(byte[] data) {
        m_lua = Encoding.UTF8.GetString(data);
    }

    public void setLua(string str) {
        m_lua = str;
    }

	public string lua { get { return m_lua; } }

	public override void Parser(LitJson.JsonData js){
		if (js.IsString) {
			string str = (string)js;
			foreach (Match m in Regex.Matches(str, @"\|\-?\d*\d$")) {
				var version_str = m.ToString ();
				str = str.Substring(0,str.Length-version_str.Length);
				try{
					this.version = int.Parse (version_str.Substring (1, version_str.Length - 1));
				}catch (System.Exception) {
					this.version = 0;
				}
			}
			m_isFile = str.Substring (str.Length- 4, 4).Equals (".lua");
			if (isFile) {

				//相对路径
				if (str.Substring (0, 1).Equals ("/")) {
					string ref_url = ScenePageManager.GetCurrentScenePage ().url;
					ref_url = ref_url.Substring (0, ref_url.LastIndexOf ('/'));
					str = ref_url + str;
				}
				this.m_url = str;
			} else {
                // Inline code also becomes the url, so for "print(1)" both url and lua are
                // "print(1)". Key_GenericLua instead leaves url as it was.
                m_url = str;
				m_lua = str;
			}
		}
	}
}
