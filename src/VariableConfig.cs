using UnityEngine;

/// <summary>
/// The photo wall's tuning values, held by the "Photo/PhotoConfig" prefab that ItemManager puts
/// under the camera: colours and times of the click and fly-man highlights, and the speeds of a
/// photo's entrance (load strip, drop, spin, flash) and of its turn when it comes into view.
/// Without that prefab's object the values below are used.
/// </summary>
public class VariableConfig : MonoBehaviour
{
    private static VariableConfig instance;
    public static VariableConfig Instance
    {
        get
        {
            if (instance == null)
            {
                instance = new GameObject("VariableConfig").AddComponent<VariableConfig>();
            }
            return instance;
        }
    }

    //点击高亮 开始/打开 颜色
    public Color Click_ui_color1 = new Color(1, 1, 1, 0);
    public Color Click_ui_color2 = new Color(1, 1, 1, 0.6f);
    //聚集图标颜色
    public Color FlyMan_ui_color1 = new Color(1, 1, 1, 0);
    //点击高亮 颜色/缩放 时间
    public float Click_ui_Speed = 0.5f;
    public float Click_ui_Speed2 = 0.5f;
    //聚集图标 颜色/缩放 时间
    public float FlyMan_ui_Speed = 0.5f;
    public float FlyMan_ui_Speed2 = 0.5f;
    //加载条 每帧偏移
    public float Photo_Load_Speed = 0.02f;
    //闪光 每帧偏移
    public float Photo_Flash_Speed = 0.05f;
    //落下 高度/时间
    public float Photo_Enter_high = 10f;
    public float Photo_Enter_Speed = 1f;
    //旋转一周 时间
    public float Photo_pot_Speed = 1f;
    //进出视野 转动 时间/角度
    public float Photo_Respond_Speed = 0.5f;
    public float Photo_Respond_angle = 30f;

    void Awake()
    {
        instance = this;
    }
}
