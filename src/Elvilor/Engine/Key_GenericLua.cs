/*
 * Reads a Lua reference that is either a path to a .lua file or inline Lua source. A trailing "|n"
 * version is removed first. Text ending in ".lua" becomes the url, with a leading slash resolved
 * against the current scene page. Any other text is kept as the script itself.
 */
using System;
using System.Text.RegularExpressions;
using LitJson;
using UnityEngine;

namespace Elvilor.Engine {
    public class Key_GenericLua : Key_GenericLoadAbstract {

        private bool m_isFile;
        private string m_lua;

        public bool isFile {
            get { return m_isFile; }
        }

        public string lua { get { return m_lua; } set { m_lua = value; } }

        public override void Parser(LitJson.JsonData js) {
 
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
                // Example: "init.lua|2" is a file with version 2, while "print(1)" is inline code
                // and leaves url as it was. Text shorter than four characters makes Substring
                // throw.
                m_isFile = str.Substring(str.Length - 4, 4).Equals(".lua");
                if (isFile) {

                    //相对路径
                    if (str.Substring(0, 1).Equals("/")) {
                        string ref_url = ScenePageManager.GetCurrentScenePage().url;
                        ref_url = ref_url.Substring(0, ref_url.LastIndexOf('/'));
                        str = ref_url + str;
                    }
                    this.m_url = str;
                } else {
                    m_lua = str;
                }
            }
        }
    }
}
