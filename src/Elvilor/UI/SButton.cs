/*
 * A Button subclass that gates clicks and swaps child visuals instead of letting listeners see
 * every raw click. Awake routes the base Button click into ButtonOnClick, which fires this class's
 * own onClick event either at once or, when an "effects" child exists, later from Update once that
 * child's Animator has played through. The isClick flag is shared by ButtonOnClick, Update and
 * DoStateTransition: while it is set, new clicks and press visuals are ignored. The optional
 * "press", "Invalid", "default" and "effects" children are toggled to show the current state, and
 * Awake throws if the object has no Image.
 */
using System;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using Elvilor.Engine;

namespace Elvilor.UI
{
    public class SButton : Button, ElvilorUI, SkyObject
    {
        GameObject m_effectsObj;
        GameObject m_pressObj;
        GameObject m_InvalidObj;
        GameObject m_defaultObj;
        private bool isClick;
        private bool m_isInvalid;
        private Animator m_animator;
        private bool m_iseffects = false;

        /// <summary>
        /// Hides Button.onClick, so listeners added through an SButton reference go to m_onClick
        /// and are gated; listeners added through a Button-typed reference attach to the base event
        /// and run on every raw click.
        /// </summary>
        public new ButtonClickedEvent onClick
        {
            get { return m_onClick; }
            set { m_onClick = value; }
        }
        private ButtonClickedEvent m_onClick = new ButtonClickedEvent();

        protected override void Awake()
        {
            if (this.gameObject.GetComponent<Image>() == null)
            {
                throw new Exception(" 没有 Image组件");
            }
            // This listener is the only path into m_onClick, so it must be added before any click
            // can arrive.
            base.onClick.AddListener(new UnityAction(ButtonOnClick));
            // effects //
            m_effectsObj = PrefabHelper.GetChild(this.gameObject, "effects");
            // press - normal //
            m_pressObj = PrefabHelper.GetChild(this.gameObject, "press");
            // Invalid - normal
            m_InvalidObj = PrefabHelper.GetChild(this.gameObject, "Invalid");
            // default - normal
            m_defaultObj = PrefabHelper.GetChild(this.gameObject, "default");
            if (m_defaultObj != null)
            {
                m_defaultObj.SetActive(true);
            }

           // Decided once in Awake; adding or removing an "effects" child later does not change
           // the click mode.
           m_iseffects = (m_effectsObj != null);
           if(m_effectsObj != null)
            {
                // Caches the effects Animator in m_animator; the returned message is ignored here,
                // and a null animator makes Update fire the click on the next frame.
                TestPrefab();
            }
        }

        // Update is called once per frame
        public void Update()
        {
            // Without an Animator an effects click completes on the next frame.
            if (m_iseffects && isClick)
            {
                // normalizedTime counts completed plays of the current layer-0 state: at 0.4 the
                // click keeps waiting, and at 1.0 or more it fires.
                if (m_animator == null || m_animator.GetCurrentAnimatorStateInfo(0).normalizedTime >= 1)
                {
                    // The event runs before isClick is cleared, so a click raised from inside a
                    // listener is still rejected by ButtonOnClick.
                    onClick.Invoke();
                    m_effectsObj.SetActive(false);
                    isClick = false;
                    if (m_defaultObj != null)
                    {
                        m_defaultObj.SetActive(true);
                    }
                    Debug.Log(" ================");
                }
            }
        }

        void ButtonOnClick()
        {
            //---------- add lock ui
            if (isInvalid || isClick) { return; }
            // In effects mode only the pending flag and visuals change here; the event itself is
            // raised from Update.
            if (m_iseffects)
            {
                isClick = true;
                if (m_pressObj != null)
                {
                    m_pressObj.SetActive(false);
                }
                SetEffectsObj(m_iseffects);
                return;
            }
            // Without effects the event fires immediately and the pressed look is reset to
            // default.
            onClick.Invoke();
            if (m_defaultObj != null)
            {
                m_defaultObj.SetActive(true);
            }
            if (m_pressObj != null)
            {
                m_pressObj.SetActive(false);
            }
        }

        /// <summary>
        /// Visuals change only if an "Invalid" child exists; without one, isInvalid still blocks
        /// clicks but the look stays the same.
        /// </summary>
        private void SetInvalid(bool isInvalid)
        {
            if (m_InvalidObj != null)
            {
                m_InvalidObj.SetActive(isInvalid);
                if (m_defaultObj != null)
                {
                    m_defaultObj.SetActive(!isInvalid);
                }
            }
        }


        private void SetEffectsObj(bool isEffects)
        {
            if (m_effectsObj != null)
            {
                m_effectsObj.SetActive(isEffects);
            }
        }

        /// <summary>
        /// Returns a message when the "effects" child has no Animator and null when one is found.
        /// </summary>
        public string TestPrefab()
        {
            m_animator = PrefabHelper.GetComponent<Animator>(m_effectsObj);
            if (m_animator == null)
            {
                return "动画 空";
            }
            return null;
        }

        public bool isInvalid
        {
            set
            {
                m_isInvalid = value;
                SetInvalid(m_isInvalid);
            }
            get { return m_isInvalid; }
        }

        public bool isEffects
        {
            get
            {
                return m_iseffects;
            }
        }

        /// <summary>
        /// The base transition runs first, so normal Selectable tinting or sprite swaps still apply
        /// while the custom children are locked.
        /// </summary>
        protected override void DoStateTransition(SelectionState state, bool instant)
        {
            base.DoStateTransition(state, instant);
            //---------- add lock ui  
            if (m_isInvalid || isClick)
            {
                return;
            }
            switch (state)
            {
                // Only Pressed is handled; leaving the pressed state does not restore "default",
                // which happens in ButtonOnClick or Update.
                case SelectionState.Pressed:
                    if (m_pressObj != null)
                    {
                        if (m_defaultObj != null)
                        {
                            m_defaultObj.SetActive(false);
                        }
                        m_pressObj.SetActive(true);
                    }
                    break;

                default:
                    break;
            }
        }
    }
}
