/*
 * Turns a spawned item toward the camera when it is placed, then runs an optional callback.
 * SetItem gets the yaw that faces the camera and leaves the object's own rotation as it was. It
 * passes that yaw, a random sideways offset and the configured speed to the item's ItemRotation.
 * Any exception is caught and logged, and in that case the callback is not reached.
 */
using UnityEngine;
/*物体控制器，控制物体的初始属性*/
public class AgridConrtoller : MonoBehaviour {
    //高度随机数1
    public int suijizhi_1=0;
    //撞脸随机数2
    public int suijizhi_2;
    //左右随机数3
    public int suijizhi_3;
    public float ItemRotation_speed;
    bool pl = false;
    public void SetItem(GameObject obj, Callback callback = null)
    {
        try
        {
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
                obj.GetComponent<ItemRotation>().Setrespond(ey1, ItemRotation_speed, 0);
                obj.GetComponent<ItemRotation>().OpenRotation(r1, Quaternion.Euler(0, ey1, 0), 0.05f);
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

                // The int overload gives a whole-number offset from -suijizhi_3 up to suijizhi_3 -
                // 1, so 15 gives -15..14 degrees. ey2 is the camera yaw plus that offset.
                float suijixz = Random.Range(-suijizhi_3, suijizhi_3);
                float ey2 = ey1 + suijixz;
                obj.GetComponent<ItemRotation>().Setrespond(ey1, ItemRotation_speed, suijixz);
                obj.GetComponent<ItemRotation>().OpenRotation(r1, Quaternion.Euler(0, ey2, 0), 0.05f);
            }
            if (callback == null) { return; }
            callback();

        }
        catch (System.Exception e)
        {
            Debug.Log("yyyyyyyyyyyyyyyy" + e.ToString());
        }
    }
}
