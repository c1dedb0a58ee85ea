using UnityEngine;

/// <summary>
/// Cache entry for one picture id. A single texture serves every size, with a separate reference
/// count per size.
/// </summary>
public class TextrueinFO
{
    public static Texture2D baseTexture;
    public Texture2D Texture;
    /// <summary>
    /// Set when ImageManagerPC starts the entry's load, so Update starts no second read.
    /// </summary>
    public bool ISloding = false;
    /// <summary>
    /// 字节
    /// </summary>
    public byte[] photo_byte;
    //符文id
    public string TextureName;
    /// <summary>
    /// 原始图片引用总数
    /// </summary>
    public int QuoteCount_raw = 0;
    /// <summary>
    /// 大图引用总数
    /// </summary>
    public int QuoteCount_big = 0;
    /// <summary>
    /// 中图引用总数
    /// </summary>
    public int QuoteCount_centre = 0;
    /// <summary>
    /// 小图引用总数
    /// </summary>
    public int QuoteCount_little = 0;
    /// <summary>
    /// 微图引用总数
    /// </summary>
    public int QuoteCount_tiny = 0;
    /// <summary>
    /// 贴图尺寸状态
    /// </summary>
    public TextureSize_state textureSize_state;
    public Callback<Texture2D> callBack;
    /// <summary>
    /// Every entry starts as a 1x1 placeholder, so callers get a texture object before the real
    /// image arrives.
    /// </summary>
    public TextrueinFO()
    {
        //贴图
        Texture = new Texture2D(1, 1);
        //创建梦幻颜色像素
        Texture.SetPixel(0, 0, new Color(0.85f, 0.78f, 0.91f));
    }
}
