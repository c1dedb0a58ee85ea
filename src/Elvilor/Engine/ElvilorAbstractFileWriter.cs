namespace Elvilor.Engine
{
    /// <summary>
    /// A writer of one local file; Wait writes the data set before.
    /// </summary>
    public interface ElvilorAbstractFileWriter
    {
        void SetData(byte[] data);
        void SetOnSuccess(OnFileWriter success);
        void SetOnError(OnFileWriterError error);
        void Wait();
    }
}
