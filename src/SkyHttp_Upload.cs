/*
 * Posts a new entry as a multipart form to upload.json. The form holds the title, content,
 * optional keys, visibility, a JPEG of the texture, latitude, longitude, altitude and the
 * transform's world-to-local matrix. Execute and Error only log what they receive.
 */
using System;
using UnityEngine;

/// <summary>
/// 发朋友圈
/// </summary>
public class SkyHttp_Upload : HttpEvent
{
    public const string URL = "/v1/node/upload.json";
    public const string PROTOCOL_TYPE = "http://";
    public const TYPE GET_TYPE = TYPE.POST;
    public SkyHttp_Upload() : base(PROTOCOL_TYPE + FileConfig.SERVER_URL + URL, GET_TYPE) { }
    /// <summary>
    /// 发送请求
    /// </summary>
    public void send(string title, string content, string visible, Texture2D pic, float geo_lat, float geo_lng, float geo_alt, Transform transfer_3d, string keys = null)
    {
      
        try
        {
            startSend();

            addString("title", title);
            addString("content", content);
            if (keys != null)
            {
                addString("keys", keys);
            }
            addString("visible", visible);
            // EncodeToJPG needs a readable texture; if it throws, the catch below skips endSend
            // and nothing is sent.
            byte[] k = pic.EncodeToJPG();
            addImage("pic", k);
            addFloat("geo_lat", geo_lat);
            addFloat("geo_lng", geo_lng);
            addFloat("geo_alt", geo_alt);
            Matrix4x4 matrix = transfer_3d.worldToLocalMatrix;
            // The 16 values are written row by row, m00 to m33, e.g. an identity matrix gives
            // 1|0|0|0|0|1|0|0|0|0|1|0|0|0|0|1.
            String _Matrix4x4 = matrix.m00 + "|" + matrix.m01 + "|" + matrix.m02 + "|" + matrix.m03 + "|" + matrix.m10 + "|" + matrix.m11 + "|" + matrix.m12 + "|" + matrix.m13 + "|" + matrix.m20 + "|" + matrix.m21 + "|" + matrix.m22 + "|" + matrix.m23+ "|" + matrix.m30 + "|" + matrix.m31 + "|" + matrix.m32 + "|" + matrix.m33;
            addString("3d_transfer", _Matrix4x4);

            endSend();

        }
        catch (Exception e)
        {
            // Any failure before endSend leaves no trace except this log line.
            Debug.Log("1"+ e);
        }
    }
    public override void Execute(string s)
    {
        MSDebug.Log(s);
    }

    public override void Error(string id)
    {
        MSDebug.Log(id);
    }


}
