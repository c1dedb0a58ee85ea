/*
 * Keeps the button GameObjects added to a menu so that RemoveAll can destroy them together.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using Elvilor.Engine;

namespace Elvilor.UI
{
    public class SMenu : MonoBehaviour, ElvilorUI, SkyObject
    {
        List<GameObject> m_items = new List<GameObject>();

        public string TestPrefab()
        {
            return null;
        }

        /// <summary>
        /// item-prefab 添加到菜单中
        /// </summary>
        /// <param name="button"></param>
        public void AddItem(GameObject button = null)
        {
            // Objects lacking a Button or an Image are silently skipped, so RemoveAll never
            // destroys them.
            if ((button.GetComponent<Button>() != null)&&(button.GetComponent<Image>()!= null))
            {
                this.m_items.Add(button);
            }
        }

        /// <summary>
        /// 清除所有表单
        /// </summary>
        public void RemoveAll()
        {
            foreach (var item in m_items)
            {
                // Destroy takes effect at the end of the frame, while the list is cleared at once;
                // an item added twice is destroyed twice.
                GameObject.Destroy(item);
            }
            m_items.Clear();
        }

        /// <summary>
        /// 刷新
        /// </summary>
        public void Refresh()
        {

        }

        public delegate void SMenuEvent(string key);

    }
}
