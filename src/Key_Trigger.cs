/*
 * Reads a trigger description from JSON. The "shape" key chooses both the collider shape and which
 * ColliderInfo subclass to create, and the same JSON object is then handed to that info's Parse
 * for its remaining keys.
 */
using LitJson;
using UnityEngine;

/*
 * 空间触发节点。
 * 
 * */
public class Key_Trigger: Key_Transform
{
    public COLLIDER_SHAPE m_eColliderShape;

    public ColliderInfo m_ColliderInfo;

    /// <summary>
    /// On a fresh instance this returns false when "shape" is missing or unrecognised, since no
    /// info is created. Example: {"shape":"box","size":[2,1,2]} yields BOX with a 2x1x2 box.
    /// </summary>
    public bool Parser(JsonData js)
    {
        if(js.Contains("shape"))
        {
            switch(js["shape"].ToString())
            {
                case "box":
                    m_eColliderShape = COLLIDER_SHAPE.BOX;
                    m_ColliderInfo = new ColliderInfo_Box();
                    break;
                case "sphere":
                    m_eColliderShape = COLLIDER_SHAPE.SPHERE;
                    m_ColliderInfo = new ColliderInfo_Sphere();
                    break;
                case "capsule":
                    m_eColliderShape = COLLIDER_SHAPE.CAPSULE;
                    m_ColliderInfo = new ColliderInfo_Capsule();
                    break;
                // "convex" pairs with ColliderInfo_Mesh, which InitCollider treats as
                // non-geometry, so only a Rigidbody results.
                case "convex":
                    m_eColliderShape = COLLIDER_SHAPE.CONVEX;
                    m_ColliderInfo = new ColliderInfo_Mesh();
                    break;
                default:
                    break;
            }
        }
        if(m_ColliderInfo != null)
        {
            m_ColliderInfo.Parse(js);
            return true;
        }
        return false;
    }
}
