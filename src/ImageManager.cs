using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Image cache keyed by picture id (also named ImageManager2). Requests go through a queue: on the
/// phones to the native layer, whose bytes come back through RequestImage; on the PC to the image
/// server, in the size asked for.
/// </summary>
public class ImageManager : MonoBehaviour
{
    #region VarData
    /// <summary>
    /// Assigned in Start, so Instance is null until this component's Start has run.
    /// </summary>
    private static ImageManager instance;
    private float oldTime;
    private static Dictionary<string, int> bm;
    private Dictionary<string, TextrueinFO> ManageDictonay = new Dictionary<string, TextrueinFO>();
    private List<string[]> loadQueue = new List<string[]>();
    /// <summary>
    /// The image server's style suffix of each size (index: the TextureSize_state value).
    /// </summary>
    private static readonly string[] SIZE_STYLE = { "", "", "@!lanmezo-style-adaptiveh-360w-90q", "@!lanmezo-style-adaptiveh-180w-90q", "@!lanmezo-style-adaptiveh-100w-90q", "@!lanmezo-style-adaptiveh-40w-90q" };
    #endregion
    #region GetVar
    public static ImageManager Instance
    {
        get
        {
            return instance;
        }
    }
    #endregion
    #region built-inFunction
    void Start()
    {
        instance = this;
    }
    void Update()
    {
        if (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer)
        {
            // Sends at most one native image request every 0.6 seconds, taking the oldest from the
            // front of the queue. This runs only on Android and iOS.
            if (Time.time - this.oldTime >= 0.6f && loadQueue.Count > 0)
            {
                this.oldTime = Time.time;
                string[] str = loadQueue[0];
                EvteTia.SkyNativeManager.Instance.getImage(str[0], str[1]);
                loadQueue.RemoveAt(0);
            }
        }
        else if (Time.time - this.oldTime >= 0.6f && loadQueue.Count > 0)
        {
            // On the PC the image server answers, at the same pace.
            this.oldTime = Time.time;
            string[] str = loadQueue[0];
            StartCoroutine(LoadServerImage(str[0], str[1]));
            loadQueue.RemoveAt(0);
        }
    }
    #endregion
    /// <summary>
    /// 加载图形
    /// </summary>
    /// <param name="_textID">符文ID</param>
    /// <param name="_w">宽度</param>
    /// <param name="_h">高度</param>
    /// <param name="_textureState">尺寸</param>
    /// <param name="callBack">回调函数</param>
    /// <param name="isEnd">尾部插入切换插入</param>
    /// <returns>贴图信息</returns>
    public Texture2D GetTexture2D(string _textID, int _w, int _h, TextureSize_state _textureState, Callback<Texture2D> callBack, bool isEnd = false)
    {
        // A card without a picture (a C story has no id) gets none. A repeat request for a known
        // id returns the cached texture at once to this call's callback; the picture shows in it
        // when it arrives.
        if (_textID == null)
        {
            return null;
        }
        if (ManageDictonay.ContainsKey(_textID))
        {
            this.ContrastState(ManageDictonay[_textID], _textureState);
            callBack.Invoke(ManageDictonay[_textID].Texture);
            return ManageDictonay[_textID].Texture;
        }
        TextrueinFO vTextrueinFO = new TextrueinFO();
        vTextrueinFO.TextureName = _textID;
        vTextrueinFO.textureSize_state = _textureState;
        // The entry is registered before loading starts, so a second call for the same id while
        // loading takes the cached branch and gets the placeholder.
        this.ManageDictonay.Add(_textID, vTextrueinFO);
        vTextrueinFO.callBack = callBack;
        int vState = (int)_textureState;
        // Each queue entry holds the id and the size as a number string, the form
        // SetQuoteCount(string) switches on.
        string[] q = { vTextrueinFO.TextureName, vState.ToString() };
        // When isEnd is set, the request goes to the front of the queue and is sent next.
        if (isEnd)
        {
            this.loadQueue.Insert(0, q);
        }
        else
        {
            this.loadQueue.Add(q);
        }
        return vTextrueinFO.Texture;
    }
    /// <summary>
    /// 请求图片
    /// </summary>
    /// <param name="textrueinFO">贴图信息</param>
    /// <param name="_textureState">贴图状态</param>
    private void ContrastState(TextrueinFO textrueinFO, TextureSize_state _textureState)
    {
        if (textrueinFO.textureSize_state == _textureState)
        {   //若两个贴图状态一致，则直接增加引用计数
            SetQuoteCount(textrueinFO, _textureState);
        }
        else if (textrueinFO.textureSize_state < _textureState)
        {   //若内存中的贴图状态比请求贴图大，则增加记数
            SetQuoteCount(textrueinFO, _textureState);
        }
        else
        {   //否则重新请求
            EvteTia.SkyNativeManager.Instance.getImage(textrueinFO.TextureName, ((int)_textureState).ToString());
        }
    }
    /// <summary>
    /// 加载图形 (ImageManager2's name of GetTexture2D)
    /// </summary>
    public Texture2D loadImage(string _textID, TextureSize_state _textureState, Callback<Texture2D> callBack, bool isEnd = false)
    {
        return GetTexture2D(_textID, 0, 0, _textureState, callBack, isEnd);
    }
    /// <summary>
    /// The PC's side of RequestImage: the picture from the image server (idToUrl and the size's
    /// style). A failed download leaves the placeholder.
    /// </summary>
    private IEnumerator LoadServerImage(string _textID, string state)
    {
        WWW www = new WWW(idToUrl(_textID) + SIZE_STYLE[int.Parse(state)]);
        yield return www;
        if (www.error != null)
        {
            Debug.Log("ImageManager " + www.url + " : " + www.error);
            yield break;
        }
        if (ManageDictonay.ContainsKey(_textID))
        {
            SetQuoteCount(ManageDictonay[_textID], state);
            ManageDictonay[_textID].Texture.LoadImage(www.bytes);
            ManageDictonay[_textID].callBack.Invoke(ManageDictonay[_textID].Texture);
        }
    }
    //回调函数异步以等待下载图片
    public void RequestImage(string _textID, string state)
    {
        // Ids not registered through GetTexture2D are ignored. If the native layer has no bytes
        // yet, nothing is counted or loaded.
        if (ManageDictonay.ContainsKey(_textID))
        {
            byte[] n = EvteTia.SkyNativeManager.Instance.getImageByte(_textID, state);
            if (n == null)
            {
                return;
            }
            SetQuoteCount(ManageDictonay[_textID], state);
            // LoadImage refills the existing placeholder, so textures already handed out show the
            // picture without being replaced.
            ManageDictonay[_textID].Texture.LoadImage(n);
            ManageDictonay[_textID].callBack.Invoke(ManageDictonay[_textID].Texture);
        }
        else
        {
            return;
        }
    }
    /// <summary>
    /// State strings other than "1" to "5" change no count.
    /// </summary>
    private void SetQuoteCount(TextrueinFO textrueinFO, string state)
    {
        switch (state)
        {
            case "1":
                textrueinFO.QuoteCount_raw += 1;
                break;
            case "2":
                textrueinFO.QuoteCount_big += 1;
                break;
            case "3":
                textrueinFO.QuoteCount_centre += 1;
                break;
            case "4":
                textrueinFO.QuoteCount_little += 1;
                break;
            case "5":
                textrueinFO.QuoteCount_tiny += 1;
                break;
        }
    }
    private void SetQuoteCount(TextrueinFO textrueinFO, TextureSize_state _textureState)
    {
        switch (_textureState)
        {
            case TextureSize_state.Texture_big:
                textrueinFO.QuoteCount_big += 1;
                break;
            case TextureSize_state.Texture_centre:
                textrueinFO.QuoteCount_centre += 1;
                break;
            case TextureSize_state.Texture_little:
                textrueinFO.QuoteCount_little += 1;
                break;
            case TextureSize_state.Texture_tiny:
                textrueinFO.QuoteCount_tiny += 1;
                break;
            case TextureSize_state.Texture_raw:
                textrueinFO.QuoteCount_raw += 1;
                break;
        }
    }

    /// <summary>
    /// 销毁图像
    /// </summary>
    /// <param name="_TextureID">符文ID</param>
    /// <param name="_TextureSize">贴图尺寸</param>
    public void DestroyTexture(string _TextureID, TextureSize_state _TextureSize)
    {
        // One reference of that size is given back; when no size is referenced any more, the
        // texture is freed and the id leaves the cache (a later request loads it again). A card
        // without a picture (a C story has no id) gives nothing back.
        if (_TextureID == null || !ManageDictonay.ContainsKey(_TextureID))
        {
            return;
        }
        TextrueinFO vTextrueinFO = ManageDictonay[_TextureID];
        switch (_TextureSize)
        {
            case TextureSize_state.Texture_raw:
                vTextrueinFO.QuoteCount_raw = Math.Max(0, vTextrueinFO.QuoteCount_raw - 1);
                break;
            case TextureSize_state.Texture_big:
                vTextrueinFO.QuoteCount_big = Math.Max(0, vTextrueinFO.QuoteCount_big - 1);
                break;
            case TextureSize_state.Texture_centre:
                vTextrueinFO.QuoteCount_centre = Math.Max(0, vTextrueinFO.QuoteCount_centre - 1);
                break;
            case TextureSize_state.Texture_little:
                vTextrueinFO.QuoteCount_little = Math.Max(0, vTextrueinFO.QuoteCount_little - 1);
                break;
            case TextureSize_state.Texture_tiny:
                vTextrueinFO.QuoteCount_tiny = Math.Max(0, vTextrueinFO.QuoteCount_tiny - 1);
                break;
        }
        if (vTextrueinFO.QuoteCount_raw + vTextrueinFO.QuoteCount_big + vTextrueinFO.QuoteCount_centre + vTextrueinFO.QuoteCount_little + vTextrueinFO.QuoteCount_tiny == 0)
        {
            Destroy(vTextrueinFO.Texture);
            ManageDictonay.Remove(_TextureID);
        }
    }
    /// <summary>
    /// 销毁图像 (ImageManager2's name of DestroyTexture)
    /// </summary>
    public void deleteImage(string _TextureID, TextureSize_state _TextureSize)
    {
        DestroyTexture(_TextureID, _TextureSize);
    }


    #region BaseFun
    /// <summary>
    /// 把url地址转化成id
    /// </summary>
    /// <param name="url"></param>
    /// <returns></returns>
    public static string urlToId(string url)
    {
        // Splits on both '/' and '.', so the id is the segment just before the extension. For
        // example, ".../ab12.jpg" gives "ab12". A url with neither separator gives null.
        string[] strs = url.Split('/', '.');
        if (strs.Length <= 1)
        {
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
        // The result maps back to the same id through urlToId, as long as the id contains no '/'
        // or '.'. The images are on the program's server: the Sky scene's (the native app's
        // Scene_SendURL, in FileConfig) or else the ElviLor program's ("native_baseURL").
        string _url = FileConfig.SERVER_URL != string.Empty ? "http://" + FileConfig.SERVER_URL + "/" : HttpConnection.instance.GetUrl("/");
        return _url + id + ".jpg";
    }
    #endregion
}
