using UnityEngine;
using LitJson;

/// <summary>
/// 图片引用
/// </summary>
public struct Data_Pic
{
    /// <summary>
    /// 整包数据
    /// </summary>
    public JsonData data1;
    /// <summary>
    /// 图片尺寸
    /// </summary>
    public int size;
    /// <summary>
    /// 图片宽
    /// </summary>
    public int width;
    /// <summary>
    /// 图片高
    /// </summary>
    public int height;
    /// <summary>
    /// 图片ID
    /// </summary>
    public string id;

    /// <summary>
    /// The whole JSON is kept in data1. size, width and height must parse as integers or this
    /// throws. Data_Pic is a struct, so this changes only the field or variable it is called on,
    /// not copies.
    /// </summary>
    public void setObjectFromJson(JsonData data)
    {
        data1 = data;
        size = int.Parse(data["size"].ToString());
        width = int.Parse(data["width"].ToString());
        height = int.Parse(data["height"].ToString());
        id = ImageManager2.urlToId(data["uri"].ToString());
    }
}
