using UnityEngine;

/// <summary>
/// A cubic Bezier curve. p1 and p2 are the control points given as offsets from p0 and p3, so a
/// zero offset pulls no way at that end.
/// </summary>
public class Bezier
{
    private Vector3 p0;
    private Vector3 p1;
    private Vector3 p2;
    private Vector3 p3;

    public Bezier(Vector3 p0, Vector3 p1, Vector3 p2, Vector3 p3)
    {
        this.p0 = p0;
        this.p1 = p0 + p1;
        this.p2 = p3 + p2;
        this.p3 = p3;
    }

    /// <summary>The point at t (0 the start, 1 the end).</summary>
    public Vector3 GetPointAtTime(float t)
    {
        float u = 1 - t;
        return p0 * (u * u * u) + p1 * (3 * u * u * t) + p2 * (3 * u * t * t) + p3 * (t * t * t);
    }
}
