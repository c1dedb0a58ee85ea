/*
 * Provides static Log, Warning and LogError methods, which discard their text, and a small console
 * command parser. InputCommand treats a line of the form "#name arg1 arg2" as a command. It looks
 * the name up in DebugConfig.command and passes the whole split line to that MSDebugCommand's
 * update. The commands set drag speed or GPS range on the DsposeData component, start the
 * Debug.txt upload, or send a test post.
 */
using UnityEngine;
using System;

/// <summary>
/// 命令的格式为  #head  Parameter1  Parameter2  Parameter3
/// </summary>
public class MSDebug : MonoBehaviour {

    //这个脚本不用丢在物体上面，但必须命名为MSDebug直接调用。
    private static MSDebug instance = null;
    public static MSDebug Instance
    {
        get { return instance; }
        set
        {
            instance = new MSDebug();
        }
    }
    void Awake()
    {
  
    }

    public static void Log(string s)
    {
    }

    public static void Warning(string s)
    {
        
    }

    public static void LogError(string s)
    {
       
    }

    public static void InputCommand(string s)
    {
        //测试用
        string[] CstringArray = null;
        //如果是不能删除的命令。
        if (s == "空命令不可用")
        {
            Log(s);
        }
        else if (string.IsNullOrEmpty(s) || s[0] != '#')
        {
            // Anything that does not start with # counts as plain text; the empty check runs
            // first, so s[0] is never read from an empty string.
            Log(s);
        }
        else
        {
            char[] cc = new char[] { '#' };
            // Trim strips # from both ends, e.g. "#gps 50" becomes "gps 50" and splits into
            // ["gps", "50"]; two spaces in a row create an empty entry that shifts the arguments.
            s = s.Trim(cc);

            CstringArray = s.Split(' ');
            // The name at index 0 must match a key of DebugConfig.command exactly.
            if (DebugConfig.command.ContainsKey(CstringArray[0]))
            {
                DebugConfig.command[CstringArray[0]].update(CstringArray);
            }
            else
            {
                Log(s+"命令不正确");
            }
        }
        
    }
}

public abstract class MSDebugCommand
{
    /// <summary>
    /// Receives the whole split line, with the command name at index 0 and arguments from index 1.
    /// </summary>
    public abstract void update(string[] Array_s);

}

public class MSDebugCommand_Clear: MSDebugCommand
{
   
    public override void update(string[] Array_s)
    {
    }
}

public class MSDebugCommand_TuodongMoveSpeed : MSDebugCommand
{

    public override void update(string[] Array_s)
    {
        // Expects a number at index 1; float.Parse throws when it is missing or not numeric, and
        // InputCommand does not catch that.
        ItemStoryManager.Instance.gridobj.GetComponent<DsposeData>().TuodongSpeed =float.Parse( Array_s[1].ToString());
        MSDebug.Log("修改拖动移动速度成功"+ ItemStoryManager.Instance.gridobj.GetComponent<DsposeData>().TuodongSpeed);
    }
}

public class MSDebugCommand_InptGPS : MSDebugCommand
{

    public override void update(string[] Array_s)
    {
        // Follows the same parsing rule as the drag speed command and writes Gpsfanwei on the same
        // DsposeData component.
        ItemStoryManager.Instance.gridobj.GetComponent<DsposeData>().Gpsfanwei=float.Parse(Array_s[1].ToString());
        MSDebug.Log("修改GPS范围成功" +ItemStoryManager.Instance.gridobj.GetComponent<DsposeData>().Gpsfanwei);
    }
}

public class MSDebugCommand_UpdataLog : MSDebugCommand
{

    public override void update(string[] Array_s)
    {
        MSDebug.Log("12333");
      // Runs the Debug.txt upload coroutine on the MS_Upload_Debug component that HTTPManager
      // added.
      HTTPManager.Instance.Ms_upload_debug.StartUpload();
    }
}


/// <summary>
///发送http请求
/// </summary>
public class MSDebugCommand_SendHttp : MSDebugCommand
{

    public override void update(string[] Array_s)
    {
        MSDebug.Log("SendHttp");
        // A sub-command is needed at index 1, and only "1" has an effect.
        if (Array_s.Length <= 1)
        {
            return;
        }
        switch(Array_s[1])
        {
            case "1":
                //发朋友圈
                SkyHttp_Upload nodedetail = new SkyHttp_Upload();
                // Sends a fixed test post that uses a blank 10x10 texture and the manager's
                // transform as the source of the matrix.
                nodedetail.send("title", "content", "1", new Texture2D(10, 10),1, 1, 1, HTTPManager.Instance.gameObject.transform, "aa");
                break;
            default:
                break;
        }


    }
}
