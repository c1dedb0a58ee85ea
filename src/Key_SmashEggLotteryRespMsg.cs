using UnityEngine;
using Elvilor.LitJson;
using Elvilor.NetMsg;

public class Key_SmashEggLotteryRespMsg  {

    /// <summary>
    /// A nonzero ret_code returns false, and a missing ret_code is treated as success. m_bSucceed
    /// is never set true here, so the return value is the only success signal.
    /// </summary>
    public static bool Parser(JsonData js, out PARSE_RESULT_SMASHEGG_LOTTERY ret)
    {
        ret.m_bSucceed = false;
        ret.m_strRedmeptionCode = null;
        ret.m_iPrizeType = 0;
        if (js.Contains("ret_code") && int.Parse(js["ret_code"].ToString()) != 0)
        {
            if (js.Contains("err_msg"))
            {
                Debug.Log(js["err_msg"].ToString());
            }
            return false;
        }

        if (js.Contains("node"))
        {
            var node = js["node"];
            if (node.Contains("redemption_code"))
            {
                ret.m_strRedmeptionCode = node["redemption_code"].ToString();
            }
            // The key is spelt "prize_tpye", as the reply sends it.
            if (node.Contains("prize_tpye"))
            {
                ret.m_iPrizeType = int.Parse(node["prize_tpye"].ToString());
            }
            return true;
        }

        return false;
    }
}
