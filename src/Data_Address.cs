using UnityEngine;
using LitJson;
/// <summary>
/// 地理坐标
/// </summary>
public class Data_Address
{
    /// <summary>
    /// 经度
    /// </summary>
    public double longitude;
    /// <summary>
    /// 纬度
    /// </summary>
    public double latitude;
    /// <summary>
    /// 海拔
    /// </summary>
    public double alt;
    /// <summary>
    /// 城市
    /// </summary>
    public string city;
    /// <summary>
    /// 省
    /// </summary>
    public string province;
    /// <summary>
    /// 市
    /// </summary>
    public string city_name;
    /// <summary>
    /// 省
    /// </summary>
    public string province_name;
    /// <summary>
    /// 文字地址
    /// </summary>
    public string address;
    /// <summary>
    /// 邮编
    /// </summary>
    public string postcode;

    public Data_Address() { }

    /// <summary>
    /// Only latitude and longitude are read; all other fields keep their defaults. A missing key or
    /// non-numeric text throws, and double.Parse uses the current culture's decimal separator.
    /// </summary>
    public void setObjectFromJson(JsonData data)
    {
        latitude = double.Parse(data["latitude"].ToString());
        longitude = double.Parse(data["longitude"].ToString());
    }
}
