using XLua;

namespace Elvilor.NetMsg
{
    //! @Struct	: the barcode check server's reply to a scanned QR code
    [LuaCallCSharp]
    public struct PARSE_RESULT_QRCODE
    {
        public bool m_bSucceed;
        public string m_strURL;
        public string m_strApp;
        public string m_strPassword;
    }

    //! @Struct	: the smash-egg lottery reply
    [LuaCallCSharp]
    public struct PARSE_RESULT_SMASHEGG_LOTTERY
    {
        public bool m_bSucceed;
        public string m_strRedmeptionCode;
        public int m_iPrizeType;
    }

    //! @Struct	: the smash-egg query reply
    [LuaCallCSharp]
    public struct PARSE_RESULT_SMASHEGG_QUERY
    {
        public bool m_bSucceed;
        public string m_strRedmeptionCode;
        public int m_iPrizeType;
        public bool m_bRecieve;
    }
}
