/*
 * Serves as the base for every request type. The constructor fixes the address and method. Before
 * each send, startSend must be called: it creates a new form and starts the GET query with "?".
 * The add methods then append key=value& to the query for GET, or add fields to the form for POST.
 * endSend gives the object to HTTPManager, whose coroutine later calls the subclass's Execute with
 * the reply text or Error with a code.
 */
using UnityEngine;
using System;

/// <summary>
/// HTTP 事件的接口实现
/// </summary>
public abstract class HttpEvent  
{

    //不可见属性
    //请求网址
    private string url;
    //GET请求 的详细地址
    private string getUrl;
    //请求方式
    private TYPE type;       
    //发送数据的Form
    private WWWForm form;

    /// <summary>
    /// 返回的执行函数
    /// </summary>
    /// <param name="s"></param>
    public abstract void Execute(string s);
    /// <summary>
    /// 请求错误反馈函数
    /// </summary>
    /// <param name="id">ID</param>
    public abstract void Error(string id);

    /// <summary>
    /// http请求构造器
    /// </summary>
    /// <param name="url">请求地址</param>
    /// <param name="type">请求方式</param>
    public HttpEvent(string url, TYPE type)
    {
        this.url = url;
        this.type = type;
    }

    //可设置属性
    public TYPE Type
    {
        get { return this.type; }
        // Set the type before startSend, because startSend decides whether the address gets a "?".
        set { this.type = value; }
    }
  


    /// <summary>
    /// 判断类型
    /// </summary>
    public enum TYPE
    {
        POST,
        GET
    }

    //生成对应的GET 方式地址
    public string Url
    {
        // Null until startSend has run.
        get { return this.getUrl; }
    }


    /// <summary>
    /// 生成对应的POST 方式 表格
    /// </summary>
    public WWWForm Form
    {
        get { return this.form; }
    }

    //添加 int类型 的数据
    public void addInt(string key, int value)
    {
        // Values are appended without escaping and with a trailing &, e.g. addInt("page", 2) right
        // after startSend gives base?page=2&.
        if (this.type == TYPE.GET)
        {
            //根据 类型 进行格式转化 
            this.getUrl += key + "=" + value + "&";
        }
        else if(this.type == TYPE.POST)
        {
            form.AddField(key, "" + value);
        }
        else
        {
            return;
        }
    }
    //添加 string类型 的数据
    public void addString(string key, string value)
    {
        if (this.type == TYPE.GET)
        {
            this.getUrl += key + "=" + value + "&";
        }
        else if (this.type == TYPE.POST)
        {
            form.AddField(key, value);
        }
        else
        {
            return;
        }
    }
    //添加 float类型 的数据
    public void addFloat(string key, float value)
    {

        if (this.type == TYPE.GET)
        {
            // The float is turned into text by string concatenation, which formats it with the
            // current culture.
            this.getUrl += key + "=" + value + "&";
        }
        else if (this.type == TYPE.POST)
        {
            form.AddField(key, "" + value);
        }
        else
        {
            return;
        }
    }

    // 添加 byte[] 类型 的数据 
    public void addBytes(string key, byte[] value)
    {

        if (this.type == TYPE.GET)
        {
            this.getUrl += key + "=" + value + "&";
        }
        else if (this.type == TYPE.POST)
        {
            // Each binary field is sent as a file part named screenshot.jpg with content type
            // image/png.
            form.AddBinaryData(key, value, "screenshot.jpg", "image/png");
        }
        else
        {
            return;
        }
    }


    /// <summary>
    /// 添加图片
    /// </summary>
    /// <param name="key"></param>
    /// <param name="value"></param>
    public void addImage(string key, byte[] value)
    {
        if (this.type == TYPE.GET)
        {
            //根据 类型 进行格式转化 
            this.getUrl += key + "=" + value + "&";
        }
        else if (this.type == TYPE.POST)
        {
            form.AddBinaryData(key, value, "screenshot.jpg", "image/png");
        }
        else
        {
            return;
        }
    }


    /// <summary>
    /// 开始发送
    /// </summary>
    public void startSend()
    {
        // A new form on every call lets an event be sent again, but fields added for an earlier
        // send are dropped; the add methods need this form for POST, so they must come after this
        // call.
        this.form=new WWWForm();
        if (this.type == TYPE.GET)
        {
            // GET starts the query with "?", so the first add gives base?key=value&.
            this.getUrl = url + "?";
        }
        else
        {
            this.getUrl = url;
        }
    }
    /// <summary>
    /// 发送完毕
    /// </summary>
    public void endSend()
    {
        // The reply arrives later through Execute or Error, after this method has returned.
        HTTPManager.Instance.sendHttp(this);
    }

  
}
