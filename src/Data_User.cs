using UnityEngine;

/// <summary>
/// 用户类
/// </summary>
public class Data_User {
    //账号ID
    public long uid;
    //性别
    public GENDER gender;
    //昵称
    public string nickname;
    //地址省
    public int province;
    //地址市
    public int city;
    //地址街道
    public string address;
    //描述
    public string description;
    //头像图片标识
    public string icon_image_uri;
    //简介图片标识
    public string profile_image_uri;
    //主页路径
    public string profile_uri;
    //关注数
    public int followers_count;
    //被关注数
    public int following_count;
    //记录数
    public int node_count;
    //账号创建时间
    public string created_at;


    public Data_User() {
    }

    /// <summary>
    /// Ignores s and leaves every field unchanged. Fields are set only by direct assignment.
    /// </summary>
    public void setData(string s) {
    }
}
