/*
 * Reads the JSON fields shared by Vuforia scanning items. The name becomes key and, when
 * non-empty, the GameObject's name. An optional verify_set_id is kept in an
 * SScanningComponentVerify, which GetVerifySetID reports.
 */
using UnityEngine;

using XLua;
using Elvilor;
using LitJson;
using Elvilor.Engine;

namespace Elvilor.Camera
{
    [LuaCallCSharp(XLua.GenFlag.No)]
    public abstract class SScanningVuforiaBase : SScanning
    {
        protected System.Action m_luaStartScanning;
        protected System.Action m_luaEndScanning;
        protected System.Action m_luaLoseScanning;
        
        protected System.Action m_luaStartLoad;
        protected System.Action m_luaEndLoad;
        
        protected SScanningComponentVerify m_compVerify;

        public override void ParsingJson(JsonData jd)
        {
            key = jd.Contains ("name") ? (string)jd["name"] : null;
            if (!string.IsNullOrEmpty(key)) {
                gameObject.name = key;
            }
            
            string type = jd.Contains ("type") ? (string)jd ["type"] : null;
            
            // Without verify_set_id the component stays null and GetVerifySetID returns null. The
            // value is stored through ToString, so a numeric id also works.
            if (jd.Contains("verify_set_id")) {
                m_compVerify = new SScanningComponentVerify();
                m_compVerify.m_strScanneeSetID = jd["verify_set_id"].ToString();
            }
        }

        public override string GetVerifySetID ()
        {
            if (m_compVerify != null) {
                return m_compVerify.m_strScanneeSetID;
            }

            return null;
        }
    };
}
