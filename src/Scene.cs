/*
 * Abstract base for a scene root. The public Open, Close, Show, Hide and Pause set activation and
 * curState, then call the matching abstract hook that subclasses fill in.
 */
using UnityEngine;

public abstract class Scene : MonoBehaviour {

    public enum State{
		Loading,    // 正在加载中
		Normal,	    // 处于正常状态
		Pause,		// 被暂时挂起，场景上发生其他的弹出事件
		Hide,		// 隐藏，被其他场景遮挡
	};

    public State curState;


    public string sceneName;

    protected abstract void OnOpen();
    /// <summary>
    /// Open neither activates the object nor sets curState; ScenesManager sets the state to Normal
    /// before calling it.
    /// </summary>
    public void Open()
    {
        OnOpen();
        OnShow();
    }

    protected  abstract void OnClose();
    public void Close()
    {
        OnClose();
    }

    protected abstract void OnHide();
    public void Hide()
    {
        gameObject.SetActive(false);
        curState = State.Hide;
        OnHide();
    }

    protected abstract void OnShow();
    public void  Show()
    {
        gameObject.SetActive(true);
        curState = State.Normal;
        OnShow();
    }

    protected abstract void OnPause(bool isPause);
    public void Pause(bool isPause)
    {
        if(isPause)
        {
            OnPause(true);
            curState = State.Pause;
        }
        else
        {
            OnPause(false);
            curState = State.Normal;
        }       
    }
}
