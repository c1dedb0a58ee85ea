/*
 * Holds what GenericResourceLoader needs to fetch one resource: the url, a version, completion and
 * progress callbacks, and a scanning node that is handed back to those callbacks. Subclasses set
 * the protected url in their Parser overrides; the base Parser does nothing.
 */
using LitJson;
using UnityEngine;

namespace Elvilor.Engine
{
    public class Key_GenericLoadAbstract
    {
        protected string m_url;
        private int m_version;
        private GenericLoaderComplete m_completed;
        private GenericLoaderProgress m_progress;
        private Elvilor.Camera.SScanningComponentGeneric m_node;

        public string url
        {
            get { return m_url; }
        }

        public int version { get { return m_version; } set { m_version = value; } }

        public GenericLoaderComplete completed
        {
            get { return m_completed; }
            set { m_completed = value; }
        }

        public GenericLoaderProgress progress
        {
            get { return m_progress; }
            set { m_progress = value; }
        }

        public Elvilor.Camera.SScanningComponentGeneric node
        {
            get { return m_node; }
            set { m_node = value; }
        }

        public virtual void Parser(LitJson.JsonData js) { }
    }
}
