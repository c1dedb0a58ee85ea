using UnityEngine;

public enum TextureSize_state
{
    /// <summary>
    /// Numbering starts at 1, so default(TextureSize_state) is 0, which has no name.
    /// </summary>
    Texture_raw = 1, //高清图片      
                   
    Texture_big = 2, //大图片

    Texture_centre = 3, //中图片

    Texture_little = 4, //小图片

    Texture_tiny = 5, //缩略图
}
