/*
 * Keeps a static cache of textures keyed by picture id, with one reference count per size, and
 * fills each texture from a folder per size on disk or, when the file is missing, from the image
 * server. GetTexture2D hands back the entry's texture at once, and GetLocalTexture queues the
 * entry and starts either a background file read (LoadResource and MyThread) or a network request
 * (Networkloading); both of these only set photo_byte. Update, on the main thread, waits on the
 * queue's head and loads its bytes into the texture, so entries complete strictly in queue order.
 * Start must run before any static call, since it creates texList and the folder paths. Helpers
 * for id and url conversion and for relative time text sit alongside.
 */
using UnityEngine;
using System.Collections;
using System.Threading;
using System;
using System.IO;
using System.Collections.Generic;

/// <summary>
/// Reads one file on a thread of its own; the only result it leaves is photo_byte on the given
/// TextrueinFO, which ImageManagerPC.Update polls from the main thread.
/// </summary>
public class MyThread
{
    public int count;
    private string thrdName;
    public static byte[] photo_byte;
    public TextrueinFO tureInfo;
    /// <summary>
    /// na is the file path and obj is expected to be a TextrueinFO; any other object leaves
    /// tureInfo null through the as cast.
    /// </summary>
    public MyThread(string na, object obj)
    {
        photo_byte = null;
        tureInfo = obj as TextrueinFO;
        thrdName = na;
    }
    public void run()
    {
        tureInfo.photo_byte = GetBytesByImagePath(thrdName);
    }

    public byte[] GetBytesByImagePath(string strFile)
    {
        // Any read error is swallowed and an empty array is returned, so Update still completes the entry.
        byte[] vReturnValue = null;
        try
        {
            using (System.IO.FileStream fs = new System.IO.FileStream(strFile, System.IO.FileMode.Open, System.IO.FileAccess.Read))
            {
                using (System.IO.BinaryReader binaryReader = new System.IO.BinaryReader(fs))
                {
                    vReturnValue = binaryReader.ReadBytes((int)fs.Length);
                }
            }
        }
        catch (System.Exception)
        {
            vReturnValue = new byte[0];
        }
        // The result is held back five seconds before it reaches photo_byte, so a local picture
        // shows no sooner than that after its read starts.
        Thread.Sleep(5000);
        return vReturnValue;
    }
}
public class ImageManagerPC : MonoBehaviour
{
    public static ImageManagerPC instance;
    private static string Texture_bigPath;
    private static string Texture_centrePath;
    private static string Texture_littlePath;
    private static string Texture_tinyPath;
    /// <summary>
    /// Picture id to cache entry, one entry per id whatever size it holds; textureSize_state
    /// records which size was loaded into it last.
    /// </summary>
    public static Dictionary<string, TextrueinFO> texList;
    //var data
    private static bool IsTexture = false;
    //队列相当于一个传递器
    public static Queue<TextrueinFO> textureInFoQueue = new Queue<TextrueinFO>();
    int i = 0;
    // call back
    static Callback<string, byte[]> bn;
    public static ImageManagerPC Instance
    {
        get
        {
            return instance;
        }
    }
    /// <summary>
    /// Builds the four size folders from FileConfig.GetPath and creates any that are missing; the
    /// raw size has no folder.
    /// </summary>
    void Start()
    {
        Texture_bigPath = FileConfig.GetPath("/datu");
        Texture_centrePath = FileConfig.GetPath("/zhongtu");
        Texture_littlePath = FileConfig.GetPath("/xiaotu");
        Texture_tinyPath = FileConfig.GetPath("/weitu");
        texList = new Dictionary<string, TextrueinFO>();
        instance = this;
        if (!Directory.Exists(Texture_bigPath))
        {
            Directory.CreateDirectory(Texture_bigPath);
        }
        if (!Directory.Exists(Texture_centrePath))
        {
            Directory.CreateDirectory(Texture_centrePath);
        }
        if (!Directory.Exists(Texture_littlePath))
        {
            Directory.CreateDirectory(Texture_littlePath);
        }
        if (!Directory.Exists(Texture_tinyPath))
        {
            Directory.CreateDirectory(Texture_tinyPath);
        }

    }
    //根据TextrueID 得到一张 正在加载中的图片 然后添加到 texrueList中 这样如果UI创建产生延迟 SetTxtrue 也能得到一张临时的图片
    public static Texture2D GetTexture2D(string _TextureID, int w, int h, TextureSize_state textureSize_state)
    {
        if (texList.ContainsKey(_TextureID))
        {
            // Same size as cached: one more reference of that size and the same texture comes
            // back; Texture_raw matches no case and counts nothing.
            if (texList[_TextureID].textureSize_state == textureSize_state)
            {
                switch (textureSize_state)
                {
                    case TextureSize_state.Texture_big:
                        texList[_TextureID].QuoteCount_big++;
                        break;
                    case TextureSize_state.Texture_centre:
                        texList[_TextureID].QuoteCount_centre++;
                        break;
                    case TextureSize_state.Texture_little:
                        texList[_TextureID].QuoteCount_little++;
                        break;
                    case TextureSize_state.Texture_tiny:
                        texList[_TextureID].QuoteCount_tiny++;
                        break;
                    default:
                        break;
                }
                return texList[_TextureID].Texture;
            }
            else
            {
                //Android和IOS用SKY的端口，PC端读取的图片交给资源管理器
                if (textureSize_state == TextureSize_state.Texture_big)
                {
                    // Big always reloads its own file into the shared texture, since no smaller
                    // size can stand in for it.
                    texList[_TextureID].QuoteCount_big++;
                    texList[_TextureID].textureSize_state = TextureSize_state.Texture_big;
                    GetLocalTexture(texList[_TextureID], Texture_bigPath + "/" + _TextureID + ".jpg", textureSize_state);
                    return texList[_TextureID].Texture;
                }
                else if (textureSize_state == TextureSize_state.Texture_centre)
                {
                    // Centre reloads only while no big reference exists; otherwise the bigger
                    // picture already in the texture serves. E.g. counts big 1, centre 0: a centre
                    // request just makes centre 1 and keeps the big picture.
                    if (texList[_TextureID].QuoteCount_big == 0)
                    {
                        texList[_TextureID].textureSize_state = TextureSize_state.Texture_centre;
                        GetLocalTexture(texList[_TextureID], Texture_centrePath + "/" + _TextureID + ".jpg", textureSize_state);
                    }
                    texList[_TextureID].QuoteCount_centre++;
                    return texList[_TextureID].Texture;
                }
                else if (textureSize_state == TextureSize_state.Texture_little)
                {
                    // Little and tiny follow the same rule one step down, but each checks only the
                    // next larger size's count, not every larger one.
                    if (texList[_TextureID].QuoteCount_centre == 0)
                    {
                        texList[_TextureID].textureSize_state = TextureSize_state.Texture_little;
                        GetLocalTexture(texList[_TextureID], Texture_littlePath + "/" + _TextureID + ".jpg", textureSize_state);
                    }
                    texList[_TextureID].QuoteCount_little++;
                    return texList[_TextureID].Texture;
                }
                else if (textureSize_state == TextureSize_state.Texture_tiny)
                {
                    if (texList[_TextureID].QuoteCount_little == 0)
                    {
                        texList[_TextureID].textureSize_state = TextureSize_state.Texture_tiny;
                        GetLocalTexture(texList[_TextureID], Texture_tinyPath + "/" + _TextureID + ".jpg", textureSize_state);
                    }
                    texList[_TextureID].QuoteCount_tiny++;
                    return texList[_TextureID].Texture;
                }
                // Texture_raw on a cached id returns the texture unchanged and counts nothing.
                return texList[_TextureID].Texture;

            }
        }
        // A new id gets a w by h texture in place of the entry's placeholder; the entry is added
        // to texList before its load starts, so a second request for the id during loading finds
        // it.
        Texture2D texture = new Texture2D(w, h);
        TextrueinFO t = new TextrueinFO();
        t.Texture = texture;
        t.TextureName = _TextureID;
        texList.Add(_TextureID, t);
        switch (textureSize_state)
        {
            case TextureSize_state.Texture_big:
                t.QuoteCount_big++;
                t.textureSize_state = TextureSize_state.Texture_big;
                GetLocalTexture(t, Texture_bigPath + "/" + _TextureID + ".jpg", textureSize_state);
                return texture;
            case TextureSize_state.Texture_centre:
                t.QuoteCount_centre++;
                t.textureSize_state = TextureSize_state.Texture_centre;
                GetLocalTexture(t, Texture_centrePath + "/" + _TextureID + ".jpg", textureSize_state);
                return texture;
            case TextureSize_state.Texture_little:
                t.QuoteCount_little++;
                t.textureSize_state = TextureSize_state.Texture_little;
                GetLocalTexture(t, Texture_littlePath + "/" + _TextureID + ".jpg", textureSize_state);
                return texture;
            case TextureSize_state.Texture_tiny:
                t.QuoteCount_tiny++;
                t.textureSize_state = TextureSize_state.Texture_tiny;
                GetLocalTexture(t, Texture_tinyPath + "/" + _TextureID + ".jpg", textureSize_state);
                return texture;
            // Texture_raw or any other value leaves the new entry with no count and no load.
            default:
                return texture;
        }
    }
    /// <summary>
    /// ISloding is set before queueing so Update starts no second load for this entry; either way
    /// the entry joins the queue and waits there until its bytes arrive, and the method returns
    /// false in both cases.
    /// </summary>
    private static bool GetLocalTexture(TextrueinFO Textrueinfo, string url, TextureSize_state textureSize_state)
    {
        Textrueinfo.ISloding = true;
        if (File.Exists(url))
        {
            //如果本地存在
            //使他排队Textrueinfo排队
            textureInFoQueue.Enqueue(Textrueinfo);
            LoadResource(Textrueinfo, url);
        }
        else
        {
            textureInFoQueue.Enqueue(Textrueinfo);
            Networkloading(Textrueinfo, textureSize_state);
        }
        return false;
    }
    /// <summary>
    /// Builds the address from idToUrl plus the size's style suffix; Texture_raw matches no case
    /// and leaves the address empty. The downloaded bytes are not written to disk here.
    /// </summary>
    private static TextrueinFO Networkloading(TextrueinFO Textrueinfo, TextureSize_state textureSize_state)
    {
        //地址
        string url = string.Empty;
        //数据缩放
        switch (textureSize_state)
        {
            case TextureSize_state.Texture_big:
                url = idToUrl(Textrueinfo.TextureName) +"@!lanmezo-style-adaptiveh-360w-90q";
                break;
            case TextureSize_state.Texture_centre:
                url = idToUrl(Textrueinfo.TextureName) + "@!lanmezo-style-adaptiveh-180w-90q";
                break;
            case TextureSize_state.Texture_little:
                url = idToUrl(Textrueinfo.TextureName) + "@!lanmezo-style-adaptiveh-100w-90q";
                break;
            case TextureSize_state.Texture_tiny:
                url = idToUrl(Textrueinfo.TextureName) + "@!lanmezo-style-adaptiveh-40w-90q";
                break;
        }
        HTTPManager.Instance.MsloadImage.loadImage(url, (s, bt) =>
        {
            // The bytes go to the entry that made this request; Update loads them when that
            // entry reaches the head.
            Textrueinfo.photo_byte = bt ?? new byte[0];
            return;
        });
        return Textrueinfo;
    }
    /// <summary>
    /// Writes bytes to the size's folder as id.jpg, the same path GetTexture2D checks, so a saved
    /// picture is later read from disk instead of the network. Texture_raw leaves the path empty;
    /// the write then fails and is only logged.
    /// </summary>
    public static void SaveTexture2D(TextureSize_state textureSize_state, byte[] _Bt, string s)
    {
        string path = string.Empty;
        switch (textureSize_state)
        {
            case TextureSize_state.Texture_big:
                path = Texture_bigPath + "/" + s + ".jpg";
                break;
            case TextureSize_state.Texture_centre:
                path = Texture_centrePath + "/" + s + ".jpg";
                break;
            case TextureSize_state.Texture_little:
                path = Texture_littlePath + "/" + s + ".jpg";
                break;
            case TextureSize_state.Texture_tiny:
                path = Texture_tinyPath + "/" + s + ".jpg";
                break;
            default:
                break;
        }
        try
        {
            File.WriteAllBytes(path, _Bt);
        }
        catch (Exception e)
        {
            Debug.Log("+++++++++" + e.ToString());
        }
    }
    /// <summary>
    /// Gives back one reference of that size, never going below zero; once the big, centre, little
    /// and tiny counts are all zero the entry leaves texList and a later request loads the picture
    /// again. Texture_raw changes no count, and unknown ids are ignored.
    /// </summary>
    public static void DestroyTexture(string _TextureID, TextureSize_state _TextureSize)
    {
        if (texList.ContainsKey(_TextureID))
        {
            switch (_TextureSize)
            {
                case TextureSize_state.Texture_big:
                    if (texList[_TextureID].QuoteCount_big > 0)
                    {
                        texList[_TextureID].QuoteCount_big--;
                    }
                    break;
                case TextureSize_state.Texture_centre:
                    if (texList[_TextureID].QuoteCount_centre > 0)
                    {
                        texList[_TextureID].QuoteCount_centre--;
                    }
                    break;
                case TextureSize_state.Texture_little:
                    if (texList[_TextureID].QuoteCount_little > 0)
                    {
                        texList[_TextureID].QuoteCount_little--;
                    }
                    break;
                case TextureSize_state.Texture_tiny:
                    if (texList[_TextureID].QuoteCount_tiny > 0)
                    {
                        texList[_TextureID].QuoteCount_tiny--;
                    }
                    break;
            }
            if (texList[_TextureID].QuoteCount_big < 1 && texList[_TextureID].QuoteCount_centre < 1 && texList[_TextureID].QuoteCount_little < 1 && texList[_TextureID].QuoteCount_tiny < 1)
            {
                texList[_TextureID].Texture = null;
                texList[_TextureID] = null;
                texList.Remove(_TextureID);
            }
        }
    }
    /// <summary>
    /// Each call starts a new thread for one read; nothing joins or tracks it, and the result
    /// arrives only through photo_byte.
    /// </summary>
    public static void LoadResource(TextrueinFO _t, string _url)
    {
        MyThread myTayRun = new MyThread(_url, _t);
        Thread thread = new Thread(new ThreadStart(myTayRun.run));
        thread.Start();
    }
    // Update is called once per frame
    void Update()
    {
        // Only the head is looked at, so one slow picture holds back every entry behind it, and at
        // most one texture is filled per frame.
        if (textureInFoQueue.Count != 0)
        {
            // An entry queued with its load not yet started gets a file read here, with
            // TextureName as the path.
            if (!textureInFoQueue.Peek().ISloding)
            {
                textureInFoQueue.Peek().ISloding = true;
                LoadResource(textureInFoQueue.Peek(), textureInFoQueue.Peek().TextureName);
            }
            // photo_byte becomes non-null only when a read or download finishes; an empty array
            // from a failed one still lets the head leave the queue. Clearing it drops the bytes
            // once they are in the texture.
            if (textureInFoQueue.Peek().photo_byte != null)
            {
                textureInFoQueue.Peek().Texture.LoadImage(textureInFoQueue.Peek().photo_byte);
                textureInFoQueue.Peek().photo_byte = null;
                textureInFoQueue.Dequeue();
            }
        }
    }
    /// <summary>
    /// 把url地址转化成id
    /// </summary>
    /// <param name="url"></param>
    /// <returns></returns>
    public static string urlToId(string url)
    {
        // Splits on both '/' and '.' and takes the second-last piece, e.g. "a/b/xyz.jpg" gives a,
        // b, xyz, jpg and so "xyz". A string with neither character gives one piece and returns
        // null.
        string[] strs = url.Split('/','.');
        if (strs.Length <= 1)
        {
            MSDebug.LogError("错误，传入的图片地址有错");
            return null;
        }
        return strs[strs.Length - 2];
    }
    /// <summary>
    /// 把id转化成url
    /// </summary>
    /// <param name="id"></param>
    /// <returns></returns>
    public static string idToUrl(string id)
    {
        string _url = "http://images.example/";
        return _url + id + ".jpg";
    }
    /// <summary>
    /// timeStamp is whole seconds since the Unix epoch; appending seven zeros turns it into
    /// 100-nanosecond ticks, e.g. "90" becomes 900000000 ticks, 90 seconds, added to the epoch in
    /// local time. A non-numeric string makes long.Parse throw.
    /// </summary>
    public static DateTime GetTimeFromTimeStamp(string timeStamp)
    {
        DateTime dt = TimeZone.CurrentTimeZone.ToLocalTime(new System.DateTime(1970, 1, 1));

        long lTime = long.Parse(timeStamp + "0000000");
        TimeSpan toNow = new TimeSpan(lTime);
        dt.Add(toNow);
        return dt.Add(toNow);
    }
    /// <summary>
    /// Compares the year, then month, day, hour and minute of the time with now, and reports the
    /// first unit that is smaller, e.g. same year with month 3 against now's month 5 gives "2个月前";
    /// a minute equal to now's gives "0分钟前". Only the first smaller field counts, so a time late
    /// last month still reads as one month ago. When no field is smaller and the minute is larger,
    /// the result is "时间错误".
    /// </summary>
    public static string GetUiTime(string timeStamp)
    {
        DateTime dt = GetTimeFromTimeStamp(timeStamp);

        string showTime = string.Empty;
        if (dt.Year < DateTime.Now.Year)
        {
            int times = DateTime.Now.Year - dt.Year;
            showTime = times + "年前";
        }
        else if (dt.Month < DateTime.Now.Month)
        {
            int times = DateTime.Now.Month - dt.Month;
            showTime = times + "个月前";
        }
        else if (dt.Day < DateTime.Now.Day)
        {
            int times = DateTime.Now.Day - dt.Day;
            showTime = times + "天前";
        }
        else if (dt.Hour < DateTime.Now.Hour)
        {
            int times = DateTime.Now.Hour - dt.Hour;
            showTime = times + "个小时前";
        }
        else if (dt.Minute <= DateTime.Now.Minute)
        {
            int times = DateTime.Now.Minute - dt.Minute;
            showTime = times + "分钟前";
        }
        else
        {
            showTime = "时间错误";
        }

        return showTime;
    }
}
