using UnityEngine;

public class MsgBase {


    /// <summary>
    /// 播放结束回调
    /// </summary>
    public palyFinish tmpPalyFinish;
    /// <summary>
    /// 消息是否需要返回
    /// </summary>
    public bool isBack;
    /// <summary>
    /// 消息id
    /// </summary>
    public ushort msgId = 0X0000;

    /// <summary>
    /// 满构造
    /// </summary>
    /// <param name="tmgMsg">消息Id</param>

    public MsgBase(ushort tmgMsg) 
    {
        msgId = tmgMsg;
    }

    /// <summary>
    /// 满构造
    /// </summary>
    /// <param name="tmgMsg">消息Id</param>
    /// <param name="_tmpPalyFinish">播放结束委托回调</param>
    public MsgBase(ushort tmgMsg, palyFinish _tmpPalyFinish)
    {
        msgId = tmgMsg;
        tmpPalyFinish = _tmpPalyFinish;
    }

    /// <summary>
    /// 满构造
    /// </summary>
    /// <param name="tmgMsg">消息Id</param>
    /// <param name="_tmpPalyFinish">播放结束委托回调</param>
    public MsgBase(ushort tmgMsg, palyFinish _tmpPalyFinish,bool _isBack)
    {
        msgId = tmgMsg;
        tmpPalyFinish = _tmpPalyFinish;
        isBack = _isBack; 
    }

    /// <summary>
    /// 获取管理者Id
    /// </summary>
    public ManagerID GetManager()
    {
        // Integer division rounds down to the range start. For example, id 3001 / 3000 = 1, and 1
        // * 3000 gives 3000, the range 3000-5999.
        int _mananagertid=msgId/FrameTools.MsgSpan;
        // A range start with no ManagerID member still casts, giving an unnamed value equal to no
        // named manager.
        return (ManagerID)(_mananagertid*FrameTools.MsgSpan);
    }


    public void gongjifangxiang(Transform play, Transform npc)//play自己，npc对象
    {
        if (Vector3.Cross(play.forward, (npc.position - play.position)).y > 0)//攻击前方
        {
        }
        else//攻击后方
        {
        }
    }
}


public class MsgTransfom : MsgBase
{
    public Transform value;

    public MsgTransfom() : base(1){ }

    		public MsgTransfom (ushort tmpID, Transform tmpTrans):base(tmpID)
		{
			value = tmpTrans;
            msgId = tmpID;
		}
}
