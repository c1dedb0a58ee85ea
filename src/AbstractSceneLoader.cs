using UnityEngine;
using System;

/// <summary>
/// Add AssetBundles with AddLoadItem and register SetOnEnd before Start; IsRun then reports
/// progress.
/// </summary>
public interface AbstractSceneLoader
{
    /// <summary>
    /// ロード中かが返る。
    /// </summary>
    bool IsRun();

    /// <summary>
    /// ロード開始
    /// </summary>
    void Start();

    /// <summary>
    /// ロード終了時の実装
    /// </summary>
    void SetOnEnd(Action onEnd);

    /// <summary>
    /// ロード対象のAssetBundleを追加する
    /// </summary>
    void AddLoadItem(string url, int verstion);
}
