namespace Elvilor.Camera
{
    /// <summary>
    /// The verification of a target that belongs to a set ("verify_set_id"): before its content
    /// shows, Lua's global recognize(scanning) decides whether the set was verified (for example
    /// by a QR code checked with the server before).
    /// </summary>
    public class SScanningComponentVerify
    {
        public string m_strScanneeSetID = null;

        //! @Return	: true when the check did not pass, so the find is to be ignored
        public bool OnTargetFound_PreQRVerifyCheck(SScanning scanning)
        {
            if (LUAManager.instance.OnGlobalRecognizing != null)
            {
                return !LUAManager.instance.OnGlobalRecognizing(scanning);
            }
            return false;
        }
    }
}
