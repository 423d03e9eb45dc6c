using UnityEngine;

/// <summary>
/// Puts a transform under a parent with a zero local position and rotation and unit scale.
/// </summary>
public static class TransformUtil
{
    public static void Reset(this Transform t)
    {
        t.localPosition = Vector3.zero;
        t.localRotation = Quaternion.identity;
        t.localScale = Vector3.one;
    }

    public static void Reset(this Transform t, Transform parent)
    {
        t.parent = parent;
        Reset(t);
    }
}
