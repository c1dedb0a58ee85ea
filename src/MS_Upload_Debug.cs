/*
 * Uploads the local Debug.txt log and deletes it once the server confirms receipt. The coroutine
 * reads the whole file into memory. It builds a form with a file name based on the time, an access
 * key derived from that name, the file bytes and fixed device fields, and posts the form to
 * upload_debug.json. The reply is parsed only if the file was read. The file is deleted only when
 * ret_code is "0" and err_msg is "ok", so on any failure the log stays for a later run.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using LitJson;
using UnityEngine;

/// <summary>
/// 用到卸载电脑的上传代码
/// 
/// </summary>
public class MS_Upload_Debug : MonoBehaviour
{

    /// <summary>
    /// 上传
    /// </summary>
    public void StartUpload()
    {
        StartCoroutine(DebugWWW());
    }

    /// <summary>
    /// 上传Debug数据
    /// </summary>
    /// <returns></returns>
	IEnumerator DebugWWW()
    {
        //读取要上传的内容
        String path = FileConfig.GetPath() + "/Debug.txt";
        // Stays null if the file is missing or cannot be read; the form is still posted, but the
        // reply is then ignored.
        byte[] byData = null;
        try
        {
            FileInfo fi = new FileInfo(path);
            //读取成功

            FileStream file = new FileStream(path, FileMode.Open);
            // The buffer is sized from the file length and filled in one Read call, e.g. a
            // 2048-byte log gives a 2048-byte array.
            byData = new byte[fi.Length];
            file.Read(byData, 0, (int)fi.Length);
            file.Close();
        }
        catch (Exception e)
        {
            MSDebug.Log(e.ToString());
        }
   
        WWWForm wform = new WWWForm();
        try
        {
            //设置值
            string name = DateTime.Now.Year + "_" +
                          DateTime.Now.Month + "_" +
                          DateTime.Now.Day + "_" +
                          DateTime.Now.Hour + "_" +
                          DateTime.Now.Minute;

            // The name has minute resolution with no zero padding, so two uploads in the same
            // minute get the same name.
            name = "Elvilor_Debugsd" + name;


            String K = name + "YOUR_DEBUG_UPLOAD_SALT";
            // The access key is MS_Md5.UserMd5_32 of the file name plus a fixed suffix, and the
            // same name is sent in the filename field.
            String Key = MS_Md5.UserMd5_32(K);

            wform.AddField("accesskey", Key);
            wform.AddBinaryData("debug", byData);
            wform.AddField("filename", name);  
            wform.AddField("mobile", "demo_user");
            wform.AddField("imei", "imei");
            wform.AddField("ua", "UserAgent");




        }
        catch (Exception e)
        {
            MSDebug.Log(e.ToString());

        }
        // The server FileConfig.SERVER_URL names (as the other v1 requests use); the fixed debug server when none is set.
        WWW w = new WWW("http://" + (string.IsNullOrEmpty(FileConfig.SERVER_URL) ? "203.0.113.10:6080" : FileConfig.SERVER_URL) + "/v1/sys/upload_debug.json", wform);
        // The coroutine resumes when the request finishes, whether it succeeded or failed.
        yield return w;
        if (byData != null && byData.Length >= 0)
        {
            try
            {
                // After a transport error the response text is still parsed; an unreadable reply
                // ends in the catch, and the file is kept.
                if (w.error != null)
                {
                    MSDebug.Log(
                        "=========上传Debug文件发生错误==============" + w.error.ToString());
                }
                MSDebug.Log("=========上传Debug 返回的JSON：==============" + w.text);
                JsonData jd = JsonMapper.ToObject(w.text);

                // Only the string values "0" and "ok" count as success; any other type or value
                // leaves the file in place.
                if ((string)jd["ret_code"] == "0" &&
                    (string)jd["err_msg"] == "ok")
                {
                    // The file is deleted only after the server confirms, so a failed upload keeps
                    // the log for the next attempt.
                    Debug_Directory(path);
                }
                else
                {
                    MSDebug.Log(
                        "=========上传Debug文件发生错误 服务器返回==============" + w.text);
                }
            }
            catch (Exception e)
            {
                MSDebug.Log(e.ToString());
            }
        }
    }

    /// <summary>
    /// A missing file is silently ignored.
    /// </summary>
    private static void Debug_Directory(string path)
    {
        // 删除文件
        if (File.Exists(path))
        {
            File.Delete(path);
            MSDebug.Log("Debug.txt！删除！！");
        }
        else
        {
           
        }
    }
}
