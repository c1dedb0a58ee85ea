/*
 * Registers its GameObject with UiManager on Awake and can attach click callbacks to its Button.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

public class UIBehaviour : MonoBehaviour
{
    void Awake()
    {
        // The two names are joined with no separator. For example, parent "A" and object "B" give
        // the key "AB".
        string objName = transform.parent.name + this.name;       
        UiManager.Instance.RegistGameObject(objName, this.gameObject);
    }

    public void AddButtonListener(UnityAction cb)
    {
        if (cb != null)
        {
            Button btn = this.transform.GetComponent<Button>();

            btn.onClick.AddListener(cb);
        }
    }
}
