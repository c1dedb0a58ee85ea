/*
 * Prepares a placed photo item in three steps. It applies the frame texture, hands a camera-facing
 * yaw to the item's ItemRotation, then fades the item by its distance from the camera. The yaw
 * comes from a LookAt whose rotation is read and then undone, so the object is not turned here.
 * Alpha is 1 minus distance/300, written to ItemStory.cg's main material and to both PhotoFrame
 * materials.
 */
using UnityEngine;
/*物体控制器，控制物体的初始属性*/
public class CgridConrtoller : MonoBehaviour
{
    //高度
    public float high = 0;
    //当前矩阵列高度x轴
    public float coordinateX = 0;
    //高度随机数1
    public int suijizhi_1 = 0;
    //撞脸随机数2
    public int suijizhi_2;
    //左右随机数3
    public int suijizhi_3;
    //列的数量
    public int wide = 0;
    //间隔数
    public int LieGeshu;
    //自转速度
    public float ItemRotation_speed;
    //循环计数1
    float highpr;
    //循环计数2
    float FcoordinateX;
    //循环计数3
    int _LieGeshu;
    //对象计数
    int jishu;
    //a值
    public float a = 1;
    //bool值
    bool IScoordinateX = true;
    //相片组个数
    public int ManSum = 2;

    public void SetItem(GameObject obj)
    {
        // The texture comes first, through the photoFrameTextrue component on the item's cg
        // object, before any rotation or alpha work.
        obj.GetComponent<ItemStory>().cg.GetComponent<photoFrameTextrue>().SetTexture();

        #region 自转
        float bl = Random.Range(1, suijizhi_2);
        /*左右脸旋转一定的概率*/
        if (bl > (suijizhi_2 / 1))
        {
            //备份初始的值
            Quaternion r1 = obj.transform.localRotation;
            obj.transform.LookAt(SkySceneManager.Instance.Camera.transform);
            //解算相机的方向
            float ey1 = obj.transform.localRotation.eulerAngles.y;
            //还原初始的值
            obj.transform.localRotation = r1;
            //相机的方向和x轴y轴确定是否旋转，并赋值到实例中
            obj.GetComponent<ItemRotation>().OpenRotation(r1, Quaternion.Euler(0, ey1, 0), 0.05f);
            obj.GetComponent<ItemRotation>().Setrespond(ey1, ItemRotation_speed, 0);
        }
        else
        {
            //备份初始的值
            Quaternion r1 = obj.transform.localRotation;
            obj.transform.LookAt(SkySceneManager.Instance.Camera.transform);
            //解算相机的方向
            float ey1 = obj.transform.localRotation.eulerAngles.y;
            //还原初始的值
            obj.transform.localRotation = r1;

            // The int overload gives a whole-number offset from -suijizhi_3 to suijizhi_3 - 1;
            // Setrespond gets it, while OpenRotation below gets ey1.
            float suijixz = Random.Range(-suijizhi_3, suijizhi_3);
            float ey2 = ey1 + suijixz;

            obj.GetComponent<ItemRotation>().OpenRotation(r1, Quaternion.Euler(0, ey1, 0), 0.05f);
            obj.GetComponent<ItemRotation>().Setrespond(ey1, ItemRotation_speed, suijixz);
        }
        #endregion

        #region 透明度的赋值操作
        // A larger divisor than the B grid gives a gentler fade: at 150 units alpha is 0.5, at 30
        // units it is 0.9.
        float j = Vector3.Distance(obj.GetComponent<ItemStory>().transform.position, SkySceneManager.Instance.Camera.transform.position) / 300;

        a = a - j;

        Color c = obj.GetComponent<ItemStory>().cg.GetComponent<Renderer>().material.color;

        obj.GetComponent<ItemStory>().cg.GetComponent<Renderer>().material.color = new Color(c.r, c.g, c.b, a);
        c = obj.GetComponent<ItemStory>().cg.transform.FindChild("PhotoFrame").GetComponent<MeshRenderer>().materials[0].color;
        obj.GetComponent<ItemStory>().cg.transform.FindChild("PhotoFrame").GetComponent<MeshRenderer>().materials[0].color = new Color(c.r, c.g, c.b, a);
        c = obj.GetComponent<ItemStory>().cg.transform.FindChild("PhotoFrame").GetComponent<MeshRenderer>().materials[1].color;
        obj.GetComponent<ItemStory>().cg.transform.FindChild("PhotoFrame").GetComponent<MeshRenderer>().materials[1].color = new Color(c.r, c.g, c.b, a);
        
        if (a < 0.1)
        {

            c = obj.GetComponent<ItemStory>().cg.GetComponent<Renderer>().material.color;

            obj.GetComponent<ItemStory>().cg.GetComponent<Renderer>().material.color = new Color(c.r, c.g, c.b, a);
        }
        // a carries over between calls, so it is set back to 1 for the next item.
        a = 1;
        #endregion
    }
}
