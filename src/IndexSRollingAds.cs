/*
 * A rolling banner of ad items. Entries are either buffered with AddAdvertItem or passed straight
 * to LoadItems, which turns each into an image object with a click behaviour chosen by its type
 * and then refreshes the strip once. Optional Left and Right child buttons scroll it.
 */
using System.Collections.Generic;
using Elvilor.Engine;
using Elvilor.UI;
using UnityEngine;
using UnityEngine.UI;

public class IndexSRollingAds : SRollingAds {
    private Button m_leftButton;
    private Button m_rightButton;
    public struct Item {
        public Texture2D texture;
        public string text;
        public string url;
        public string onclick;
        public string type;
        public string id;
    }
    
    
    private LoadingData m_LoadingData = new LoadingData();

    private class LoadingData {
        
        public List<Item> rollingAdsItems = new List<Item>();
    }

    protected override void Awake() {
        base.Awake();
        // Either arrow may be missing from the prefab; a null lookup just leaves that direction
        // without a button.
        m_leftButton = PrefabHelper.GetComponent<Button>(gameObject, "Left");
        m_rightButton = PrefabHelper.GetComponent<Button>(gameObject, "Right");
        if (m_leftButton != null) {
          m_leftButton.onClick.AddListener(delegate { ScrollRectMove(true); });
        }

        if (m_rightButton != null) {
            m_rightButton.onClick.AddListener(delegate { ScrollRectMove(false); });
        }
    }

    public void LoadItems(List<Item> itmes) {
        foreach (var a in itmes) {
            GameObject go = new GameObject();
            go.AddComponent<RectTransform>();
            Image image = go.AddComponent<Image>();
            // The texture must be set, since its width and height size the sprite; the zero pivot
            // puts the sprite origin at its bottom-left corner.
            image.sprite = Sprite.Create(
                a.texture,
                new Rect(0, 0, a.texture.width, a.texture.height),
                Vector2.zero);
            // web opens the system browser, appweb an in-app web view, and url a scene page or
            // native introduction; any other type gets a script button only when onclick is set,
            // otherwise the image is not clickable.
            switch (a.type) {
                case "web":
                    WebOutButton web = go.AddComponent<WebOutButton>();
                    web.Url = a.url;
                    break;
                case "appweb":
                    Web2DButton web2D = go.AddComponent<Web2DButton>();
                    web2D.Url = a.url;
                    break;
                case "url":
                    AButton aButton = go.AddComponent<AButton>();
                    aButton.Url = a.url;
                    aButton.Id = a.id;
                    break;
                default:
                    if (a.onclick != null) {
                        LUA_Button luaBtn = go.AddComponent<LUA_Button>();
                        luaBtn.luaStr = a.onclick;
                    }
                    break;
            }
            AddItem(a.text, go);
        }

        Refresh();
    }

    public void LoadItems() {
        LoadItems(m_LoadingData.rollingAdsItems);
    }
    
    public void AddLoadingTask(string strUrl, string strSaveFile, ResLoaderAction callback) {
        AbstractSceneLoader m_loader = ScenePageManager.loader;
    }

    public void AddAdvertItem(Item entry) {
        m_LoadingData.rollingAdsItems.Add(entry);
    }

}
