namespace Elvilor.Engine
{
    /// <summary>
    /// A writer of one local file; the callbacks receive the writer itself.
    /// </summary>
    public interface ElvilorAbstractFileWriter
    {
    }
}
