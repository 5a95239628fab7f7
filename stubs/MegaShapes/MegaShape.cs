// Stand-in for MegaShapes (MegaShape, MegaShapeArc): a working spline shape with the project's customised members (8-argument FindNearestPoint, MegaShapeArc.durationTime). Positions from InterpCurve3D are local; FindNearestPoint takes and returns world positions.
using System.Collections.Generic;
using UnityEngine;

public class MegaShape : MonoBehaviour
{
    public List<MegaSpline> splines = new List<MegaSpline>();

    public int GetSplineCount() => splines.Count;

    public float GetCurveLength(int curve)
    {
        MegaSpline spline = splines[curve];
        return spline.CalcLength();
    }

    public Vector3 InterpCurve3D(int curve, float alpha, bool type)
    {
        int k = 0;
        return splines[curve].InterpCurve3D(alpha, type, ref k);
    }

    // Nearest point on spline `curve` to world position p, searching alpha only in [min, max] (a range that wraps past 1 when min > max).
    public Vector3 FindNearestPoint(int curve, Vector3 p, int iterations, ref int kn, ref Vector3 tangent, ref float alpha, float min, float max)
    {
        MegaSpline spline = splines[curve];
        Vector3 local = transform.InverseTransformPoint(p);
        min = Mathf.Clamp01(min);
        max = Mathf.Clamp01(max);
        float range = min <= max ? max - min : 1.0f - min + max;

        int samples = Mathf.Max(16, Mathf.CeilToInt(range * Mathf.Max(1, spline.SegmentCount) * 32));
        float step = range / samples;
        float best = min;
        float bestDist = float.MaxValue;
        int k = 0;
        void Consider(float a)
        {
            float d = (spline.InterpCurve3D(a, true, ref k) - local).sqrMagnitude;
            if (d < bestDist)
            {
                bestDist = d;
                best = a;
            }
        }

        for (int i = 0; i <= samples; i++)
        {
            Consider(Norm(min + step * i));
        }

        for (int it = 0; it < Mathf.Max(iterations, 1) * 4; it++)
        {
            for (int side = -1; side <= 1; side += 2)
            {
                float a = Norm(best + side * step);
                if (InRange(a, min, max))
                {
                    Consider(a);
                }
            }
            step *= 0.5f;
        }

        alpha = best;
        Vector3 pos = spline.InterpCurve3D(best, true, ref kn);
        float delta = spline.length > 0.0f ? 0.01f / spline.length : 0.001f;
        Vector3 ahead = spline.InterpCurve3D(best + delta, true, ref k);
        Vector3 behind = spline.InterpCurve3D(best - delta, true, ref k);
        tangent = transform.TransformDirection((ahead - behind).normalized);
        return transform.TransformPoint(pos);
    }

    private static float Norm(float a) => a > 1.0f ? a - 1.0f : (a < 0.0f ? a + 1.0f : a);

    private static bool InRange(float a, float min, float max) => min <= max ? a >= min && a <= max : a >= min || a <= max;
}

public class MegaShapeArc : MegaShape
{
    public float durationTime;
}
