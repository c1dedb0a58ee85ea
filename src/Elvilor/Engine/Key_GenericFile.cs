/*
 * Reads a file reference such as "dir/a.txt|7" into the url and version of a generic load key. A
 * trailing pipe and integer is cut off and parsed as the version. A path starting with a slash is
 * then joined to the folder of the current scene page's url.
 */
using System;
using System.Text.RegularExpressions;
using LitJson;
using UnityEngine;

namespace Elvilor.Engine
{
    public class Key_GenericFile : Key_GenericLoadAbstract
    {
        public override void Parser(LitJson.JsonData js)
        {
            if (js.IsString)
            {
                string str = (string)js;
                // The pattern is anchored at the end, so at most one suffix is taken. Without one
                // the version keeps its previous value. A number too large for int becomes 0.
                foreach (Match m in Regex.Matches(str, @"\|\-?\d*\d$"))
                {
                    var version_str = m.ToString();
                    str = str.Substring(0, str.Length - version_str.Length);
                    try
                    {
                        this.version = int.Parse(version_str.Substring(1, version_str.Length - 1));
                    }
                    catch (System.Exception)
                    {
                        this.version = 0;
                    }
                }

                if (str.Substring(0, 1).Equals("/"))
                {
                    string ref_url = ScenePageManager.GetCurrentScenePage().url;
                    ref_url = ref_url.Substring(0, ref_url.LastIndexOf('/'));
                    str = ref_url + str;
                }
                this.m_url = str;
            }
        }
    }
}
