using UnityEngine;
using LitJson;

/// <summary>
/// Controller_URL 此控制器
/// </summary>
public class Controller_URL : ControllerAbstract
{
    public override void Start()
    {
        Messenger.AddListener<JsonData>("Scene_SendURL", Update);
    }
    public override void End()
    {
        Messenger.RemoveListener<JsonData>("Scene_SendURL", Update);
    }

    //值改变时刷新...
    private void Update(JsonData jd)
    {
        FileConfig.SERVER_URL =  jd["value"].ToString();
    }
}
