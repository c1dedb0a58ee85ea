namespace Elvilor.Engine
{
    /// <summary>
    /// A reader of one local file; the callbacks receive the reader itself.
    /// </summary>
    public interface ElvilorAbstractFileReader
    {
        byte[] GetData();
        string GetFile();
        void SetOnReader(OnFileReader reader);
        void SetOnError(OnFileReaderError error);
        void SetOnProgress(OnFileReaderProgress progress);
        void SetFile(string file, OnFileReader reader = null, OnFileReaderError err = null, OnFileReaderProgress progress = null);
        void Read();
    }
}
