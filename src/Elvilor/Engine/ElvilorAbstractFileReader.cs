namespace Elvilor.Engine
{
    /// <summary>
    /// A reader of one local file; the callbacks receive the reader itself.
    /// </summary>
    public interface ElvilorAbstractFileReader
    {
        string GetFile();
    }
}
