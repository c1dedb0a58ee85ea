using UnityEngine;

/// <summary>
/// 全局引导消息 (OptionsUiComponent): the photo and ignore buttons end the guide.
/// </summary>
public enum UiGlobalMsg
{
    GuideGameObject = UIMsg.DISTRIBUT_GO_GHIED,      //结束/跳过引导 → 小艾回窝
}
