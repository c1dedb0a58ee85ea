/*
 * Reads the integer "code" of a server reply; without it, returns false and int.MinValue.
 */
using UnityEngine;
using LitJson;

public class Key_BarcodeServerRespMsg  {
    public static bool Parser(JsonData js, out int iRetCode)
    {
        if (js.Contains("code"))
        {
            iRetCode = int.Parse(js["code"].ToString());
            return true;
        }
        iRetCode = int.MinValue;
        return false;
    }
}
