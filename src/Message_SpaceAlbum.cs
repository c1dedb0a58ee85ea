using UnityEngine;

/// <summary>
/// 空间相册消息（Message_SpaceAlbum）
/// </summary>
public class Message_SpaceAlbum
{
    /// <summary>
    /// 向UILbsPublish传递发表图片请求
    /// </summary>
    public const string PUBLISH_THE_PICTURE = "SPACEALBUM_PUBLISH_THE_PICTURE";

    /// <summary>
    /// 向UIMyAlbumCollection传递查看附近图片请求
    /// </summary>
    public const string VIEW_NEARBY_IMAGES = "SPACEALBUM_VIEW_NEARBY_IMAGES";

    /// <summary>
    /// 向UILbsPublish传递刷新请求
    /// </summary>
    public const string REFRESH = "SPACEALBUM_REFRESH";

    /// <summary>
    /// 向UIMyAlbumCollection传递新手帮助请求
    /// </summary>
    public const string HELP = "SPACEALBUM_HELP";

    /// <summary>
    /// 向MyAlbum中通知世界页面的消息的消息
    /// </summary>
    public const string WORLD_PAGE = "SPACEALBUM_WORLD_PAGE";
}
