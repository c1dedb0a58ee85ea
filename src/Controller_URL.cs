/*
 * Listens on a message name given at construction. Each message replaces FileConfig.SERVER_URL
 * with its value field, which changes the host used by requests built later.
 */
using UnityEngine;
using LitJson;

/// <summary>
/// Controller_URL 此控制器
/// </summary>
public class Controller_URL : ControllerAbstract
{
    private string name;
    public Controller_URL(string name) { this.name = name; }
    public override void Start()
    {
        Messenger.AddListener<JsonData>(name, Update);
    }
    public override void End()
    {
        Messenger.RemoveListener<JsonData>(name, Update);
    }

    //值改变时刷新...
    private void Update(JsonData jd)
    {
        // HttpEvent copies the address in its constructor, so requests that already exist keep the
        // old server.
        FileConfig.SERVER_URL =  jd["value"].ToString();
    }
}
