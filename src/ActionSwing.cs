/*
 * Gives an object a physics swing. The lowercase start() is not a Unity message, so it must be
 * called explicitly: it zeroes the local pose, reuses or adds a Rigidbody and CharacterJoint, sets
 * drag, and enables any BoxCollider. close() zeroes the pose again, destroys both physics
 * components and disables the collider. While the Rigidbody exists, setSwing applies pushes at
 * most once per second, and the first push comes when the object becomes visible.
 */
using UnityEngine;

/// <summary>
/// 模拟弹簧摆动效果
/// </summary>
public class ActionSwing : MonoBehaviour
{
    //刚体
    private Rigidbody rigidbody;
    //弹力关节
    private CharacterJoint springJoint;
    //刚体最后施加外力的时间
    private float rigidbodyLodtime;
    
    /// <summary>
    /// 开启摆动效果
    /// </summary>
    public void start()
    {
        //赋值位置,父子物体之间的位置漂移
        gameObject.transform.localRotation = Quaternion.Euler(Vector3.zero);
        gameObject.transform.localPosition = Vector3.zero;
        
        //获取刚体
        rigidbody = gameObject.GetComponent<Rigidbody>();
        
        //获取弹力关节
        springJoint = gameObject.GetComponent<CharacterJoint>();
        
        //判断刚体是否获取成功，如果不成功则添加
        if (rigidbody==null)
        {
            rigidbody = gameObject.AddComponent<Rigidbody>();
        }
        
        //判断弹力关节是否获取成功，如果不成功则添加
        if (springJoint==null)
        {
            springJoint = gameObject.AddComponent<CharacterJoint>();
        }
        
        //设置刚体与弹力关节属性
        rigidbody.drag = 0.1f;
        
        //启用碰撞器，专门判断摄像机是否进入了位置
        BoxCollider c = gameObject.GetComponent<BoxCollider>();
        if (c != null)
        {
            c.enabled = true;
        }
    }
    
    /// <summary>
    /// 关闭摆动
    /// </summary>
    public void close()
    {
        //还原到初始位置
        gameObject.transform.localRotation = Quaternion.Euler(Vector3.zero);
        gameObject.transform.localPosition = Vector3.zero;
        
        if (springJoint != null)
        {
            Destroy(springJoint);
        }
        
        if (rigidbody != null)
        {
            Destroy(rigidbody);
        }
        
        BoxCollider c = gameObject.GetComponent<BoxCollider>();
        if (c!=null)
        {
            c.enabled = false;
        }
        
    }
    
    /// <summary>
    /// 给刚体施加一个外力
    /// </summary>
    /// <param name="p">外力的方向向量</param>
    public void setSwing(Vector3 p)
    {
        // Only one push per second gets through: with the last push at 4.0 s, calls before 5.0 s
        // are dropped. The timestamp moves on even when there is no Rigidbody.
        if (rigidbodyLodtime + 1.0f < Time.time)
        {
            rigidbodyLodtime = Time.time;
            
            if (rigidbody !=null)
            {
                rigidbody.AddForce(p);
            }
        }
    }
    
    /// <summary>
    /// 当Image渲染
    /// </summary>
    void OnBecameVisible()
    {
        Vector3 m = (transform.position - SkySceneManager.Instance.Camera.gameObject.transform.position).normalized;
        // Random.Range with int bounds returns 1 or 2 here, so the push goes right or left with
        // even odds. transform.right has length 1, so the force is 50 along that axis.
        setSwing((Random.Range(1, 3) == 2 ? 1: -1) * transform.right*50);
    }
}
