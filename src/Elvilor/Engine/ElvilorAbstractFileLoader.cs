namespace Elvilor.Engine
{
    /// <summary>
    /// --------------  ファイルローダーのインターフェース --------------
    /// </summary>
    public interface ElvilorAbstractFileLoader
    {
        /// <summary>
        /// 取得先URLを文字列として取得
        /// </summary>
        /// <returns> URLを文字列として返す </returns>
        string GetServerURL();
        /// <summary>
        /// ダウンロード先URLを文字列として取得
        /// </summary>
        /// <returns> URLを文字列として返す </returns>
        string GetLocalURL();

        /// <summary>
        /// ロード開始メソッド
        /// </summary>
        void Start();

        /// <summary>
        /// ロード停止メソッド
        /// </summary>
        void Stop();
        /// <summary>
        /// 時間取得メソッド
        /// </summary>
        /// <returns> ロードにかかった時間 </returns>
        float GetTime();
        
        /// <summary>
        /// 進捗率取得メソッド
        /// </summary>
        /// <returns> ロードの進捗率 </returns>
        float GetProgress();

    }
}
