using UnityEngine;
using LitJson;
using Elvilor.NetMsg;

public class Key_SmashEggLotteryRespMsg  {

    /// <summary>
    /// A nonzero ret_code returns false, and a missing ret_code is treated as success. m_bSucceed
    /// carries the same result as the return value.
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
            ret.m_bSucceed = true;
            return true;
        }

        return false;
    }
}
