/*
 * Base load key read by GeneralResourceLoader: a url that subclass parsers set, a version, and
 * completion and progress callbacks. The base Parser does nothing.
 */
using LitJson;
using Elvilor.Engine;
using UnityEngine;

public class Key_LoadAbstract {

    protected string m_url;
    private int m_version;
    private ResLoaderAction m_completed;
    private ResLoaderProgress m_progress;

    public string url { get { return m_url; } }

    public int version { get { return m_version; } set { m_version = value; } }

    public ResLoaderAction completed {
        get { return m_completed; }
        set { m_completed = value; }
    }

    public ResLoaderProgress progress {
        get { return m_progress; }
        set { m_progress = value; }
    }

    public virtual void Parser(LitJson.JsonData js) { }
}
