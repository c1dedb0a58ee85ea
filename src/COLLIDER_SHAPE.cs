using UnityEngine;
using Elvilor.Camera;

/// <summary>
/// コライダーの形状タイプ
/// </summary>
public enum COLLIDER_SHAPE {
    /// <summary>
    /// Values are implicit 0 to 3; reordering changes serialized values.
    /// </summary>
    SPHERE,
    BOX,
    CAPSULE,
    CONVEX,
}
