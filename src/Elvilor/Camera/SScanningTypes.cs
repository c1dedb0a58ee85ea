using XLua;

namespace Elvilor.Camera
{
    //! @Param	: the scanning (image target) the event is about
    [CSharpCallLua]
    public delegate void SScanningCallback(SScanning scanning);

    //! @Param	: whether a library or image operation succeeded
    [CSharpCallLua]
    public delegate void SScanningSuccessCallback(bool bSucceed);

    //! @Param	: whether the image was added, and the key it can be deleted by
    [CSharpCallLua]
    public delegate void SScanningAddImageSuccessCallback(bool bSucceed, string strKey);
}
