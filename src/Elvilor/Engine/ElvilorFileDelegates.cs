/*
 * Declares the callback signatures and error codes for file reading, writing and loading. Each
 * callback passes the reader, writer or loader it comes from, with the data, progress value or
 * error kind.
 */
using UnityEngine;
using XLua;

namespace Elvilor.Engine
{
    public delegate void ResLoaderAction(WWW www);
    /// <summary>
    /// XLua's CSharpCallLua lets a Lua function be bound to this delegate, so progress can be
    /// reported into Lua.
    /// </summary>
    [CSharpCallLua]
    public delegate void ResLoaderProgress(float progress);

    public delegate void OnFileReader(ElvilorAbstractFileReader reader, byte[] data);
    public delegate void OnFileReaderError(ElvilorAbstractFileReader reader, ElvilorFileReaderErrorTpye error);
    public delegate void OnFileReaderProgress(ElvilorAbstractFileReader reader, float progress);

    public delegate void OnFileWriter(ElvilorAbstractFileWriter writer);
    public delegate void OnFileWriterError(ElvilorAbstractFileWriter writer, ElvilorFileWriterErrorTpye error);

    public delegate void OnFileLoaderSuccess(ElvilorAbstractFileLoader loader);
    public delegate void OnFileLoaderProgress(ElvilorAbstractFileLoader loader, float progress);
    public delegate void OnFileLoaderError(ElvilorAbstractFileLoader loader, ElvilorFileLoaderErrorTpye error);
    public delegate void OnFileLoaderManagerProgress(float progress);

    public enum ElvilorFileLoaderErrorTpye
    {
        ERROR,
        ERROR_404,
        ERROR_500,
        ERROR_FAIL_EXISTS,
        ERROR_TIME_OUT,
        ERROR_NETWORK_NOTREACHABLE
    }

    public enum ElvilorFileReaderErrorTpye
    {
        ERROR,
        ERROR_NOT_EXIST
    }

    public enum ElvilorFileWriterErrorTpye
    {
        ERROR
    }

    public enum ElvilorFileDeleteErrorTpye
    {
        ERROR
    }
}
