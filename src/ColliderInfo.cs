/*
 * Describes trigger colliders read from JSON and attaches them to GameObjects. A ColliderInfo
 * subclass is filled by Parse, and each override calls its base first, so shared keys such as
 * cd_mode, interp, center and radius are read before the subclass's own keys. InitCollider then
 * adds a kinematic, gravity-free Rigidbody from the shared settings and, for geometry infos only,
 * calls Init. Init chains upward the same way: ColliderInfo_Geometry picks the collider component
 * by the shape enum and marks it a trigger. Each subclass then sets its size fields only if the
 * component it received matches its own collider type.
 */
using LitJson;
using UnityEngine;

public abstract class ColliderInfo
{
    /// <summary>
    /// These defaults survive whenever the JSON omits a key or gives an unrecognised value, because
    /// Parse overwrites them only on an exact match.
    /// </summary>
    public RigidbodyInterpolation m_eInterpolation = RigidbodyInterpolation.Interpolate;
    public CollisionDetectionMode m_eCollisionDetectionMode = CollisionDetectionMode.Discrete;

    public virtual void Parse(JsonData jd)
    {
        // Values are compared case-sensitively after ToString, so "Continuous" matches no case and
        // the default stays.
        if (jd.Contains("cd_mode"))
        {
            switch(jd["cd_mode"].ToString())
            {
                case "discrete":
                    m_eCollisionDetectionMode = CollisionDetectionMode.Discrete;
                    break;
                case "continuous":
                    m_eCollisionDetectionMode = CollisionDetectionMode.Continuous;
                    break;
                case "conti_dyna":
                    m_eCollisionDetectionMode = CollisionDetectionMode.ContinuousDynamic;
                    break;
                default:
                    break;
            }
        }
        if (jd.Contains("interp"))
        {
            switch (jd["interp"].ToString())
            {
                case "interpolate":
                    m_eInterpolation = RigidbodyInterpolation.Interpolate;
                    break;
                case "extrapolate":
                    m_eInterpolation = RigidbodyInterpolation.Extrapolate;
                    break;
                case "none":
                    m_eInterpolation = RigidbodyInterpolation.None;
                    break;
                default:
                    break;
            }
        }
    }

    /// <summary>
    /// Both Rigidbody settings come from colInfo, so Parse must have run first. Kinematic keeps
    /// physics from moving the object and gravity is off; Unity reports trigger contacts only when
    /// at least one side has a Rigidbody.
    /// </summary>
    public static void InitCollider(GameObject gameObj, COLLIDER_SHAPE eShape, ColliderInfo colInfo)
    {
        Rigidbody rigi = gameObj.AddComponent<Rigidbody>();
        rigi.isKinematic = true;
        rigi.useGravity = false;
        rigi.interpolation = colInfo.m_eInterpolation;
        rigi.collisionDetectionMode = colInfo.m_eCollisionDetectionMode;
        // ColliderInfo_Mesh is not a ColliderInfo_Geometry, so for it only the Rigidbody is added
        // and Init is not called.
        ColliderInfo_Geometry geo = colInfo as ColliderInfo_Geometry;
        if (geo != null)
        {
            Collider col = colInfo.Init(gameObj, eShape);
        }
    }

    public abstract Collider Init(GameObject gameObj, COLLIDER_SHAPE eShape);
}

public class ColliderInfo_Geometry : ColliderInfo
{
    public Vector3 m_vCenter = Vector3.zero;

    public override void Parse(JsonData jd)
    {
        base.Parse(jd);
        if (jd.Contains("center"))
        {
            Key_Vector3.Parser(jd["center"], out m_vCenter);
        }
    }

    /// <summary>
    /// The component type follows eShape, not the info subclass. A ColliderInfo_Box given SPHERE
    /// yields a SphereCollider, and the box override then leaves it at Unity defaults because its
    /// cast fails. An unlisted shape returns null.
    /// </summary>
    public override Collider Init(GameObject gameObj, COLLIDER_SHAPE eShape)
    {
        Collider cld = null;
        switch (eShape)
        {
            case COLLIDER_SHAPE.SPHERE:
                cld = gameObj.AddComponent<SphereCollider>();
                break;
            case COLLIDER_SHAPE.CAPSULE:
                cld = gameObj.AddComponent<CapsuleCollider>();
                break;
            case COLLIDER_SHAPE.BOX:
                cld = gameObj.AddComponent<BoxCollider>();
                break;
            case COLLIDER_SHAPE.CONVEX:
                // No mesh is assigned here. Convex is set because Unity allows a MeshCollider to
                // be a trigger only when it is convex.
                MeshCollider col = gameObj.AddComponent<MeshCollider>();
                col.convex = true;
                cld = col;
                break;
            default:
                break;
        }
        if (cld != null)
        {
            cld.isTrigger = true;
        }
        return cld;
    }
}

public class ColliderInfo_Sphere : ColliderInfo_Geometry
{
    /// <summary>
    /// ColliderInfo_Capsule inherits this field and the "radius" parsing.
    /// </summary>
    public float m_fRadius = 1.0f;

    public override void Parse(JsonData jd)
    {
        base.Parse(jd);
        if (jd.Contains("radius"))
        {
            // float.Parse on the JSON text throws on non-numeric input and uses the current
            // culture's decimal separator.
            m_fRadius = float.Parse(jd["radius"].ToString());
        }
    }

    public override Collider Init(GameObject gameObj, COLLIDER_SHAPE eShape)
    {
        Collider cld = base.Init(gameObj, eShape);
        if(cld != null)
        {
            // For a CAPSULE shape this cast fails, leaving ColliderInfo_Capsule's override to set
            // radius and center itself.
            SphereCollider col = cld as SphereCollider;
            if(col != null)
            {
                col.center = m_vCenter;
                col.radius = m_fRadius;
            }
        }
        return cld;
    }

}

public class ColliderInfo_Capsule : ColliderInfo_Sphere
{
    public float m_fHeight = 2;
    /// <summary>
    /// This field is not read from JSON. Unity's capsule direction values 0, 1 and 2 mean X, Y and
    /// Z, so unless it is set directly the capsule lies along local Y.
    /// </summary>
    public int m_iDirection = 1;

    public override void Parse(JsonData jd)
    {
        base.Parse(jd);
        if (jd.Contains("height"))
        {
            m_fHeight = float.Parse(jd["height"].ToString());
        }
    }

    public override Collider Init(GameObject gameObj, COLLIDER_SHAPE eShape)
    {
        // Example: {"shape":"capsule","radius":0.5,"height":3} gives a Y-axis capsule of radius
        // 0.5 and height 3, centred at the parsed center or at the origin.
        Collider cld = base.Init(gameObj, eShape);
        if (cld != null)
        {
            CapsuleCollider col = cld as CapsuleCollider;
            if (col != null)
            {
                col.height = m_fHeight;
                col.radius = m_fRadius;
                col.center = m_vCenter;
                col.direction = m_iDirection;
            }
        }
        return cld;
    }
}

public class ColliderInfo_Box : ColliderInfo_Geometry
{
    public Vector3 m_vSize = Vector3.one;

    public override void Parse(JsonData jd)
    {
        base.Parse(jd);
        if (jd.Contains("size"))
        {
            // Key_Vector3.Parser writes Vector3.zero when "size" isn't an array of at least three
            // elements, which gives a zero-size box rather than the one-unit default.
            Key_Vector3.Parser(jd["size"], out m_vSize);
        }
    }

    public override Collider Init(GameObject gameObj, COLLIDER_SHAPE eShape)
    {
        Collider cld = base.Init(gameObj, eShape);
        if (cld != null)
        {
            BoxCollider col = cld as BoxCollider;
            if (col != null)
            {
                col.size = m_vSize;
                col.center = m_vCenter;
            }
        }
        return cld;
    }
}

public class ColliderInfo_Mesh : ColliderInfo
{
    /// <summary>
    /// Holds the "mesh" value as raw text; nothing is resolved at parse time.
    /// </summary>
    public string m_strMesh;

    public override void Parse(JsonData jd)
    {
        base.Parse(jd);
        if (jd.Contains("mesh"))
        {
           m_strMesh = jd["mesh"].ToString();
        }
    }

    public override Collider Init(GameObject gameObj, COLLIDER_SHAPE eShape)
    {
        return null;
    }
}
