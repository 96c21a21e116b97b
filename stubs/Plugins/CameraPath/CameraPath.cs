// Stand-in for the Camera Path plug-in: a path of points (local to the object) with a field of view at each, read by percent of its length.
using UnityEngine;

public class CameraPath : MonoBehaviour
{
    const float DefaultFOV = 60.0f;

    public Vector3[] points = new Vector3[0];
    public float[] fovs = new float[0];

    /// <summary>The percent (0..1) of the path's length at the point nearest to a world position.</summary>
    public float GetNearestPoint(Vector3 worldPosition)
    {
        if (points.Length < 2)
            return 0.0f;
        Vector3 p = worldPosition - transform.position;
        float total = Length();
        if (total <= 0.0f)
            return 0.0f;
        float best = float.MaxValue, bestDistance = 0.0f, walked = 0.0f;
        for (int i = 0; i < points.Length - 1; i++)
        {
            Vector3 a = points[i], b = points[i + 1];
            Vector3 ab = b - a;
            float len = ab.magnitude;
            float t = len > 0.0f ? Mathf.Clamp01(Vector3.Dot(p - a, ab) / (len * len)) : 0.0f;
            float d = (a + ab * t - p).sqrMagnitude;
            if (d < best)
            {
                best = d;
                bestDistance = walked + len * t;
            }
            walked += len;
        }
        return bestDistance / total;
    }

    /// <summary>The point (local to the path's object) at a percent of the path's length.</summary>
    public Vector3 GetPathPosition(float percent, bool ignoreNormalising)
    {
        if (points.Length == 0)
            return Vector3.zero;
        int segment;
        float t;
        Locate(percent, out segment, out t);
        if (segment >= points.Length - 1)
            return points[points.Length - 1];
        return points[segment] + (points[segment + 1] - points[segment]) * t;
    }

    /// <summary>The field of view at a percent of the path's length, between the points' values.</summary>
    public float GetPathFOV(float percent)
    {
        if (fovs.Length == 0)
            return DefaultFOV;
        int segment;
        float t;
        Locate(percent, out segment, out t);
        float a = Fov(segment), b = Fov(segment + 1);
        return a + (b - a) * t;
    }

    float Fov(int index)
    {
        return fovs[System.Math.Min(index, fovs.Length - 1)];
    }

    float Length()
    {
        float total = 0.0f;
        for (int i = 0; i < points.Length - 1; i++)
            total += (points[i + 1] - points[i]).magnitude;
        return total;
    }

    void Locate(float percent, out int segment, out float t)
    {
        segment = 0;
        t = 0.0f;
        float total = Length();
        float target = Mathf.Clamp01(percent) * total;
        for (int i = 0; i < points.Length - 1; i++)
        {
            float len = (points[i + 1] - points[i]).magnitude;
            if (target <= len || i == points.Length - 2)
            {
                segment = i;
                t = len > 0.0f ? Mathf.Clamp01(target / len) : 0.0f;
                return;
            }
            target -= len;
        }
        segment = points.Length - 1;
    }
}
