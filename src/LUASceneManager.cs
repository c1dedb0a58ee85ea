/*
 * Routes input events broadcast through Messenger to Lua-driven objects. Awake subscribes to
 * click, drag, double-click and long-click events, and OnDestroy removes the same handlers with
 * the same type arguments. Each handler walks from the touched object up through its parents to
 * the first LUA_Behaviour and calls its matching method.
 */
using UnityEngine;
using UnityEngine.UI;
using Elvilor.Engine;
using LitJson;
using DG.Tweening;

public class LUASceneManager : MonoBehaviour{

    void Awake() {
        Messenger.AddListener<GameObject, ElviLorInputEvent.ClickState, Vector2>("EventClick", EventClick);
        Messenger.AddListener<GameObject, ElviLorInputEvent.DragState, Vector2, Vector2, Vector3>("EventDrag", EventDrag);
        Messenger.AddListener<GameObject, Vector2>("EventDoubleClick", EventDoubleClick);
        Messenger.AddListener<GameObject, Vector2>("EventLongClick", EventLongClick);
    }

    void OnDestroy() {
        Messenger.RemoveListener<GameObject, ElviLorInputEvent.ClickState, Vector2>("EventClick", EventClick);
        Messenger.RemoveListener<GameObject, ElviLorInputEvent.DragState, Vector2, Vector2, Vector3>("EventDrag", EventDrag);
        Messenger.RemoveListener<GameObject, Vector2>("EventDoubleClick", EventDoubleClick);
        Messenger.RemoveListener<GameObject, Vector2>("EventLongClick", EventLongClick);
    }

    /// <summary>
    /// The position is not forwarded; long and double clicks only signal that they happened.
    /// </summary>
    public void EventLongClick(GameObject g, Vector2 position) {
        if (g == null)return;
        LUA_Behaviour b = null;
        // The loop checks the current object and then steps to its parent. It stops on the first
        // match or at the root, where b may stay null so nothing is called.
        while (b == null) {
            b = g.GetComponent<LUA_Behaviour>();
            var trans = g.transform.parent;
            if (trans == null)break;
            g = trans.gameObject;
        }
        if (b != null) {
            b.OnLongClick();
        }
    }

    public void EventDoubleClick(GameObject g,Vector2 position) {
        if (g == null)return;
        LUA_Behaviour b= null;
        while (b == null) {
            b = g.GetComponent<LUA_Behaviour>();
            var trans = g.transform.parent;
            if (trans == null)break;
            g = trans.gameObject;
        }
        if (b != null) {
            b.OnDoubleClick();
        }
    }

    public void EventClick(GameObject g, ElviLorInputEvent.ClickState state, Vector2 position) {
        // Up is ignored, so a release never calls OnClick.
        if (g == null||state==ElviLorInputEvent.ClickState.Up)return ;
        LUA_Behaviour b = null;
        while (b == null) {
            b = g.GetComponent<LUA_Behaviour>();
            var trans = g.transform.parent;
            if (trans == null)break;
            g = trans.gameObject;
        }
        if (b != null) {
            b.OnClick();
        }
    }

    public void EventDrag(GameObject g, ElviLorInputEvent.DragState state, Vector2 position, Vector2 deltaPosition, Vector3 screenPos) {
        if (g == null)return;
        LUA_Behaviour b= null;
        while (b == null) {
            b = g.GetComponent<LUA_Behaviour>();
            var trans = g.transform.parent;
            if (trans == null)break;
            g = trans.gameObject;
        }
        if (b != null) {
            string st = null;
            // Drag states become "start", "drag" and "end" for the Lua side, and any other state
            // passes null. Positions are forwarded unchanged.
            switch (state) {
                case ElviLorInputEvent.DragState.Start:
                    st = "start";
                    break;
                case ElviLorInputEvent.DragState.End:
                    st = "end";
                    break;
                case ElviLorInputEvent.DragState.OnDrag:
                    st = "drag";
                    break;
            }
            b.OnDrag(st,position,deltaPosition,screenPos);
        }
    }

}
