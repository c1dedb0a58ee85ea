using System;
using UnityEngine;
using LitJson;
using XLua;

namespace Elvilor.NetMsg
{
    /// <summary>
    /// Parses the server replies Lua receives (the barcode check, the smash-egg lottery and
    /// query) with the Key_*RespMsg parsers. A reply that is not JSON (or none, after a time-out)
    /// gives the failed result.
    /// </summary>
    [LuaCallCSharp]
    public static class SkyNetMsg
    {
        //! @Return	: the reply's "code", or int.MinValue when it has none
        public static int ParseRetCodeFromQRCodeVerifyRespond(string strRespond)
        {
            int iRetCode = int.MinValue;
            try
            {
                Key_BarcodeServerRespMsg.Parser(JsonMapper.ToObject(strRespond), out iRetCode);
            }
            catch (Exception e)
            {
                Debug.LogWarning("SkyNetMsg: bad barcode check reply: " + e.Message);
            }
            return iRetCode;
        }

        //! @Return	: succeeded when the reply's "code" is 0, with its "url", "app" and "password"
        public static PARSE_RESULT_QRCODE ParseMessage_VerifyQRCode(string strRespond)
        {
            PARSE_RESULT_QRCODE ret = new PARSE_RESULT_QRCODE();
            try
            {
                JsonData js = JsonMapper.ToObject(strRespond);
                int iRetCode;
                ret.m_bSucceed = Key_BarcodeServerRespMsg.Parser(js, out iRetCode) && iRetCode == 0;
                if (js.Contains("url")) { ret.m_strURL = js["url"].ToString(); }
                if (js.Contains("app")) { ret.m_strApp = js["app"].ToString(); }
                if (js.Contains("password")) { ret.m_strPassword = js["password"].ToString(); }
            }
            catch (Exception e)
            {
                ret.m_bSucceed = false;
                Debug.LogWarning("SkyNetMsg: bad barcode check reply: " + e.Message);
            }
            return ret;
        }

        public static PARSE_RESULT_SMASHEGG_LOTTERY ParseRetCodeFromSmashEggLottery(string strRespond)
        {
            PARSE_RESULT_SMASHEGG_LOTTERY ret = new PARSE_RESULT_SMASHEGG_LOTTERY();
            try
            {
                Key_SmashEggLotteryRespMsg.Parser(JsonMapper.ToObject(strRespond), out ret);
            }
            catch (Exception e)
            {
                ret.m_bSucceed = false;
                Debug.LogWarning("SkyNetMsg: bad smash-egg lottery reply: " + e.Message);
            }
            return ret;
        }

        public static PARSE_RESULT_SMASHEGG_QUERY ParseRetCodeFromSmashEggQuery(string strRespond)
        {
            PARSE_RESULT_SMASHEGG_QUERY ret = new PARSE_RESULT_SMASHEGG_QUERY();
            try
            {
                Key_SmashEggQueryRespMsg.Parser(JsonMapper.ToObject(strRespond), out ret);
            }
            catch (Exception e)
            {
                ret.m_bSucceed = false;
                Debug.LogWarning("SkyNetMsg: bad smash-egg query reply: " + e.Message);
            }
            return ret;
        }
    }
}
