/*
 * Turns an asset bundle reference string into the url, item name and version of a generic load
 * key. The platform placeholder is filled in first. A leading slash then makes the path relative
 * to the current scene page. Last, the pipe-separated fields are split out.
 */
using System;
using LitJson;
using UnityEngine;

namespace Elvilor.Engine
{
    public class Key_GenericAssetBundle : Key_GenericLoadAbstract
    {
        private string m_item;

        public string item
        {
            get { return m_item; }
            set
            {
                m_item = value;
            }
        }

        public void Parser(string js_str)
        {
            // Other platforms leave the "##" placeholder unchanged.
            switch (Application.platform)
            {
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
            if (js_str.Substring(0, 1).Equals("/"))
            {
                string ref_url = ScenePageManager.GetCurrentScenePage().url;
                ref_url = ref_url.Substring(0, ref_url.LastIndexOf('/'));
                js_str = ref_url + js_str;
            }

            // Example on Android with page url "a/b/p.json": "/x/##/ui.ab|Panel|3" becomes
            // "a/b/x/Android/ui.ab|Panel|3", giving url "a/b/x/Android/ui.ab", item "Panel" and
            // version 3.
            string[] sp = js_str.Split(new char[]
            {
            '|'
            });

            // With fewer than three fields nothing is assigned, so earlier values stay; fields
            // after the third are ignored.
            if (sp.Length < 3)
            {
                Debug.LogError("Parser_AssetBundle 解析AssetBundle错误");
                return;
            }

            m_url = sp[0];
            m_item = sp[1];
            try
            {
                this.version = int.Parse(sp[2]);
            }
            catch (System.Exception)
            {
                this.version = 0;
            }
        }

        public override void Parser(LitJson.JsonData js)
        {
            if (js.IsString)
            {
                Parser((string)js);
            }
        }
    }
}
