/*
 * Registers itself as the static instance, gives itself a RectTransform that fills its parent,
 * reports clicks on child buttons by button name, and instantiates Resources prefabs as its
 * children. Instance stays null until Start runs.
 */
using System.Diagnostics;
using UnityEngine;
using DG.Tweening;
using Ease = DG.Tweening.Ease;
using Debug = UnityEngine.Debug;
using UnityEngine.Events;
using UnityEngine.UI;
using UnityEngine.Scripting;

public class UIView : MonoBehaviour
{

    private static UIView instance;
    public static UIView Instance
    {
        get
        {
            return instance;
        }


    }

    private void Start()
    {
        // When another UIView runs Start later, it replaces the stored instance.
        instance = this;


        RectTransform master = gameObject.AddComponent<RectTransform>();
        master.anchoredPosition = Vector2.zero;
        master.sizeDelta = Vector2.zero;
        master.anchorMax = Vector2.one;
        master.anchorMin = Vector2.zero;
        // Anchors from zero to one with zero size make the rect fill its parent, with the pivot at
        // the top-left corner.
        master.pivot = new Vector2(0, 1);
        master.localScale = Vector3.one;
    }
    // Update is called once per frame
    void Update()
    {

    }

    public void TestButtonCallBack(Callback<string> callback)
    {
        Button[] buttonArray = gameObject.GetComponentsInChildren<Button>(); ;

        foreach (Button btn in buttonArray)
        {
            // Clears listeners added by earlier calls so that repeated calls don't stack
            // callbacks.
            btn.onClick.RemoveAllListeners();
            string b_name = btn.name;
           
            btn.onClick.AddListener(() =>
            {
                callback.Invoke(b_name);
            });
        }
    }
    
    public GameObject AddResources(string url) { 
        GameObject clone = (GameObject)Instantiate(Resources.Load(url));
        // SetParent with its default argument keeps the clone's world position.
        clone.transform.SetParent(gameObject.transform);
        return clone;
    }
}
