namespace Elvilor.Engine
{
    /// <summary>
    /// A batch of downloads with one end, error and progress report.
    /// </summary>
    public interface ElvilorAbstractFileLoaderManager
    {
        void SetOnProgress(OnFileLoaderManagerProgress OnProgress);
        void SetOnEnd(System.Action onEnd);
        void SetOnErr(System.Action<ElvilorFileLoaderErrorTpye> onErr);
        void AddLoad(string serverUrl, string localUrl, OnFileLoaderSuccess success = null, OnFileLoaderProgress progress = null, OnFileLoaderError error = null);
        void Start();
        void Pause();
        void Resume();
        void ClearAll();
    }
}
