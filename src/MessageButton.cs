/*
 * A button that broadcasts its configured string as a Messenger event name on click; for example
 * INDEX_GET_MAP reaches the map handler of ErrorPage while that page exists.
 */
using Elvilor.Engine;
using Elvilor.UI;
using UnityEngine;
using UnityEngine.UI;

public class MessageButton : SButton
{
    [SerializeField]
    private string m_message;
    public string message {
        get {
            return m_message;
        }
        set {
            m_message = value;
        }
    }

    protected override void Awake() {
        base.Awake();
        onClick.AddListener(SendMessage);    
    }

    private void SendMessage() {
        Messenger.Broadcast(m_message);
    }
}
