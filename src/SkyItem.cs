using UnityEngine;
using LitJson;

/// <summary>
/// Common base so Story objects can be stored in SkyDataManager's SkyItem dictionaries.
/// </summary>
public class SkyItem {
	public SkyItem(){}
}
public class Story:SkyItem{
	/// <summary>
	/// id
	/// </summary>
	public string nid;
	/// <summary>
	/// 创建时间
	/// </summary>
	public string created_at;
	/// <summary>
	/// 标题
	/// </summary>
	public string title;
	/// <summary>
	/// 内容
	/// </summary>
	public string content;
	/// <summary>
	/// 评论个数
	/// </summary>
	public int comments_count;
	/// <summary>
	/// 图片数据
	/// </summary>
	public Data_Pic pic;
	/// <summary>
	/// json原始数据
	/// </summary>
	public string _datajson;
	/// <summary>
	/// 状态参数
	/// </summary>
	public StoyState stoystate;
	//是否是ABC状态
	public ABCstate abc;
	/// <summary>
	/// 地址数据
	/// </summary>
	public Data_Address address = new Data_Address();

	public Story(){
		
	}
	public void setObjectFromJsonC(JsonData data)
	{
		
	}
	public void setObjectFromJson(JsonData data) {
		// Keeps the full JSON text first. The keys nid, created_at, title, content,
		// comments_count, geo and pic_ids must all be present.
		_datajson = data.ToJson();
		nid = data["nid"].ToString();
		created_at = data["created_at"].ToString();
		title = data["title"].ToString();
		content = data["content"].ToString();
		comments_count = int.Parse(data["comments_count"].ToString());
		address.setObjectFromJson(data["geo"]);
		// Only the first picture is read. With an empty pic_ids, pic keeps its default values and
		// its id stays null.
		if(data["pic_ids"].Count>=1)
		pic.setObjectFromJson(data["pic_ids"][0]);
	}
}
/// <summary>
/// 世界雷达item用到的传输数据结构
/// </summary>
public class UI_WorldItem_Data {
	/// <summary>
	/// 壁纸ID
	/// </summary>
	public float Highly;
	/// <summary>
	/// 动态或图片ID
	/// </summary>
	public string icon_image_ID;
	/// <summary>
	/// 地址
	/// </summary>
	public string ADDress;
	/// <summary>
	/// 发表时间
	/// </summary>
	public string PublishTime;
	/// <summary>
	/// 头像ID
	/// </summary>
	public string Profile_image_ID;
	/// <summary>
	/// 贴图大小
	/// </summary>
	public TextureSize_state TextureSize;
}

/// <summary>
/// Carries latitude and longitude as strings, separate from the parsed address.
/// </summary>
public class DataItemC:Story{
	public string latitude;
	public string longitude;
}
