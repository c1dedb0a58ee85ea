/*
 * Turns a smash-egg query reply into its result struct. A nonzero ret_code is rejected first. The
 * optional redemption code, prize type and receive flag are then read from "node".
 */
using UnityEngine;
using LitJson;
using Elvilor.NetMsg;

public class Key_SmashEggQueryRespMsg {

    /// <summary>
    /// A nonzero ret_code gives false, and a present "node" gives true. m_bSucceed carries the
    /// same result.
    /// </summary>
    public static bool Parser(JsonData js, out PARSE_RESULT_SMASHEGG_QUERY ret)
    {
        // Every field gets a default first, so the out struct is assigned on each return path.
        ret.m_bSucceed = false;
        ret.m_strRedmeptionCode = null;
        ret.m_iPrizeType = 0;
        ret.m_bRecieve = false;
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
            // Parse errors on the prize type or the receive flag are not caught and reach the
            // caller.
            if (node.Contains("prize_tpye"))
            {
                ret.m_iPrizeType = int.Parse(node["prize_tpye"].ToString());
            }
            if (node.Contains("is_receive"))
            {
                ret.m_bRecieve = bool.Parse(node["is_receive"].ToString());
            }
            ret.m_bSucceed = true;
            return true;
        }
        return false;
    }
}
