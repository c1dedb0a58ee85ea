/*
 * On Awake, creates and starts the debug command config and the UI event config, exposing both
 * through read-only properties.
 */
using UnityEngine;

/// <summary>
/// 游戏中所有的配置管理
/// </summary>
public class ConfigManager : MonoBehaviour
{
    DebugConfig debugConfig;


    UIEventConfig uiEventConfig;


    public DebugConfig DebugConfig
    {
        get { return debugConfig; }
    }


    public UIEventConfig UiEventConfig
    {
        get { return uiEventConfig; }
    }



    void Awake()
    {
        debugConfig = new DebugConfig();
        // Its command table is static, so a second ConfigManager reaching Awake would throw on the
        // duplicate keys.
        debugConfig.start();
        
        uiEventConfig = new UIEventConfig();
        uiEventConfig.start();
    }
}
