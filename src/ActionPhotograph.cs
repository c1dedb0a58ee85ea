/*
 * Captures the rendered screen as a photo and saves it as a JPG. Start_photograph stops the device
 * camera and the gyro controller, then the photograph coroutine reads the finished frame into an
 * RGB24 texture, turning the torch on for the read when flashlight_Switch is set. That texture is
 * flipped or rotated according to screen_Anyway. BaocunJPG then encodes the result, writes it
 * under the "paizhao" folder, sends the file path to the native side and restarts the camera and
 * gyro. Each transform step builds a new texture, and whichever texture reaches BaocunJPG is
 * destroyed there.
 */
using EvteTia;
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using UnityEngine.UI;

public class ActionPhotograph : MonoBehaviour
{
    //是否开启闪光灯
    public bool flashlight_Switch;

    //纹理贴图方向
    public string screen_Anyway;

    public int group_photo;

    //摄像头id
    public int SwitchCamera;
    private static ActionPhotograph instance;
    private static Dictionary<string, int> du;
    public static ActionPhotograph Instance
    {
        get { return instance; }
    }

    void Start()
    {
        instance = this;
        // The default orientation saves the capture unchanged until
        // ElviLor_photo.Set_screen_Anyway sets another value.
        screen_Anyway = "Home_down";
        //创建文件夹
        if (!Directory.Exists(FileConfig.GetPath("/paizhao")))
        {
            Directory.CreateDirectory(FileConfig.GetPath("/paizhao"));
        }
    }

    /// <summary>
    /// 开始拍照 所有协成外调的方法必须用public
    /// </summary>
    public void Start_photograph()
    {
        // The camera and gyro stopped here are restarted only in BaocunJPG, so a screen_Anyway
        // value that matches no case saves nothing and leaves them stopped.
        SkyCamera.StopCamera();
        MSDebug.Log("截屏前_SkyCamera.StopCamera()");
        SkySceneManager.Instance.Camera.GetComponent<SkyGyroController>().enabled = false;
        StartCoroutine(photograph());
        MSDebug.Log("Start_photograph==");
    }

    /// <summary>
    /// 单张拍照协成
    /// </summary>
    /// <returns></returns>
    IEnumerator photograph()
    {
        MSDebug.Log("photograph==");
        int width = 0;
        int height = 0;
        //等待一桢
        yield return new WaitForEndOfFrame();

        width = Screen.width;
        height = Screen.height;
        //打开闪光灯
        if (flashlight_Switch)
            ElviLor_photo.Instance.Open_flashlight();
        // The capture covers the full screen size read just above, for example 1080 by 1920 on
        // such a screen.
        Texture2D texture = new Texture2D(width, height, TextureFormat.RGB24, false);
        texture.ReadPixels(new Rect(0, 0, width, height), 0, 0);
        texture.Apply();
        //关闭闪光灯
        ElviLor_photo.Instance.Stop_flashlight();

        switch (screen_Anyway)
        {
            case "Home_down":
                StartCoroutine(BaocunJPG(texture));
                break;
            case "Home_up":
                Texture2D_form_up(texture, width, height);
                break;
            case "Home_left":                
                Texture2D_form_left(texture, width, height);
                break;
            case "Home_right":
                Texture2D_form_right(texture, width, height);
                break;
        }
        // "Home_down" hands the capture itself to BaocunJPG, which destroys it; every other case
        // works on copies, so the capture is destroyed here instead.
        if (screen_Anyway != "Home_down")
            Destroy(texture);
         
    }

    /// <summary>
    /// 摄像头镜像
    /// </summary>
    /// <param name="texture"></param>
    /// <param name="width"></param>
    /// <param name="height"></param>
    void jingxiang(Texture2D texture, int width, int height)
    {
        // Mirrors the image left to right: in each row, source x runs from width-1 down to 0 while
        // the target index counts up from 0, so with a width of 4, x=3 lands at 0 and x=0 at 3.
        int x, y, i;
        Color color;
        Texture2D Texture_jingxiang = new Texture2D(width, height);
        for (y = height - 1; y >= 0; y--)
        { x = width - 1; i = 0; while (x >= 0) { color = texture.GetPixel(x, y);Texture_jingxiang.SetPixel(i++,y, color); x--; } }
        StartCoroutine(BaocunJPG(Texture_jingxiang));
    }
    void Texture2D_form_left(Texture2D texture, int width, int height)
    {
        // Builds a height-by-width texture from the capture's columns and passes it to
        // Texture2D_form_right1, which makes its own copy, so this intermediate is destroyed once
        // that call returns.
        Texture2D temp_Texture = new Texture2D(height, width);
        Color color;
        int x1 = 0;
        for (int x = 0; x < texture.width; x++)
        {
            for (int y = texture.height-1; y >= 0; y--)
            {
                color = texture.GetPixel(x, y);
                temp_Texture.SetPixel(x1++, x, color);
            }
        }
        Texture2D_form_right1(temp_Texture, width, height);
        Destroy(temp_Texture);
    }
    void Texture2D_form_right(Texture2D texture, int width, int height)
    {
        // Same pattern as Texture2D_form_left, but rows are read bottom to top and written to row
        // texture.width-x-1; the result again goes through Texture2D_form_right1.
        Texture2D temp_Texture = new Texture2D(height, width);
        Color color;
        int x1 = 0;
        for (int x = 0; x < texture.width; x++)
        {
            for (int y = 0; y < texture.height; y++)
            {
                color = texture.GetPixel(x, y);
                temp_Texture.SetPixel(x1++, texture.width - x-1, color); 
            }
        }
        Texture2D_form_right1(temp_Texture, width, height);
        Destroy(temp_Texture);
    }
    void Texture2D_form_up(Texture2D texture, int width, int height)
    {
        // Vertical flip at the same size: the pixel in row y goes to row height-1-y, so with a
        // height of 1080, row 0 lands in row 1079.
        Texture2D temp_Texture = new Texture2D(width, height);
        Color color;
        for (int x = 0; x < texture.width; x++)
        {
            for (int y = 0; y < texture.height; y++)
            {
                color = texture.GetPixel(x, y);
                temp_Texture.SetPixel(x, texture.height - 1 - y, color);
            }
        }
        StartCoroutine(BaocunJPG(temp_Texture));
    }
    void Texture2D_form_right1(Texture2D texture, int width, int height)
    {
        // Reverses each column: the top source row goes to target row 0 through the y1 counter,
        // into a new height-by-width texture that is then saved.
        Texture2D temp_Texture = new Texture2D(height, width);
        {
            Color color;
            for (int x = 0; x < texture.width; x++)
            {
                int y1 = 0;
                for (int y = texture.height-1 ; y >=0; y--)
                {
                    color = texture.GetPixel(x, y);
                    temp_Texture.SetPixel(x, y1++, color);
                }
            }
        }
        StartCoroutine(BaocunJPG(temp_Texture));
    }
    IEnumerator BaocunJPG(Texture2D t)
    {
        // Encoding happens before the texture is destroyed, so the caller must not use the texture
        // after starting this coroutine.
        byte[] Byte = t.EncodeToJPG();
        Destroy(t);
        String PhotographTime = DateTime.Now.ToString();
        // The name uses the current UTC tick count, so two saves only collide if they fall in the
        // same tick.
        string filename = FileConfig.GetPath("/paizhao") + "/sky_" + DateTime.Now.ToUniversalTime().Ticks + ".jpg";
        File.WriteAllBytes(filename, Byte);
        MSDebug.Log("图片保存==" + filename);
        // Yields once before notifying the native side, so the notice comes in a later frame than
        // the file write.
        yield return new WaitForSeconds(0);
        SkyNativeManager.Instance.Native_Call("Scene_Photograph", new string[] { "url", filename });
        SkyCamera.StartCamera();
        SkySceneManager.Instance.Camera.GetComponent<SkyGyroController>().enabled = true;
        MSDebug.Log("图片保存==成功");
    }
}
