// Stand-in for MegaShapes (MegaSpline, MegaKnot): cubic Bezier splines of knots with absolute in/out handles, with a length table for constant-speed interpolation.
using System;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class MegaKnot
{
    public Vector3 p;
    public Vector3 invec;
    public Vector3 outvec;
    public float seglength;

    public MegaKnot() { }

    public MegaKnot(Vector3 p, Vector3 invec, Vector3 outvec)
    {
        this.p = p;
        this.invec = invec;
        this.outvec = outvec;
    }

    public Vector3 Interpolate(float t, MegaKnot k)
    {
        float u = 1.0f - t;
        return p * (u * u * u) + outvec * (3.0f * u * u * t) + k.invec * (3.0f * u * t * t) + k.p * (t * t * t);
    }
}

[Serializable]
public class MegaSpline
{
    private const int StepsPerSegment = 16;

    public List<MegaKnot> knots = new List<MegaKnot>();
    public bool closed;
    public float length;

    [NonSerialized]
    private float[] m_Dist;

    internal int SegmentCount => knots.Count < 2 ? 0 : (closed ? knots.Count : knots.Count - 1);

    public void AddKnot(Vector3 p, Vector3 invec, Vector3 outvec)
    {
        knots.Add(new MegaKnot(p, invec, outvec));
        m_Dist = null;
    }

    // Smooth (Catmull-Rom) handles through the knot positions.
    public void AutoCurve()
    {
        int n = knots.Count;
        for (int i = 0; i < n; i++)
        {
            Vector3 prev = (i > 0 || closed) ? knots[(i + n - 1) % n].p : knots[i].p;
            Vector3 next = (i < n - 1 || closed) ? knots[(i + 1) % n].p : knots[i].p;
            Vector3 d = (next - prev) * (1.0f / 6.0f);
            knots[i].invec = knots[i].p - d;
            knots[i].outvec = knots[i].p + d;
        }
        CalcLength();
    }

    public float CalcLength()
    {
        int segs = SegmentCount;
        m_Dist = new float[segs * StepsPerSegment + 1];
        float total = 0.0f;
        for (int s = 0; s < segs; s++)
        {
            MegaKnot a = knots[s];
            MegaKnot b = knots[(s + 1) % knots.Count];
            Vector3 last = a.p;
            float seg = 0.0f;
            for (int i = 1; i <= StepsPerSegment; i++)
            {
                Vector3 pt = a.Interpolate((float)i / StepsPerSegment, b);
                seg += (pt - last).magnitude;
                last = pt;
                m_Dist[s * StepsPerSegment + i] = total + seg;
            }
            a.seglength = seg;
            total += seg;
        }
        length = total;
        return total;
    }

    // alpha in 0..1 along the whole spline; type true = by length (constant speed), false = by knot segments.
    public Vector3 InterpCurve3D(float alpha, bool type, ref int k)
    {
        k = 0;
        if (knots.Count == 0)
        {
            return Vector3.zero;
        }
        if (knots.Count == 1)
        {
            return knots[0].p;
        }
        if (m_Dist == null || m_Dist.Length != SegmentCount * StepsPerSegment + 1)
        {
            CalcLength();
        }

        alpha = closed ? Mathf.Repeat(alpha, 1.0f) : Mathf.Clamp01(alpha);
        int segs = SegmentCount;
        float u;
        if (type && length > 0.0f)
        {
            float target = alpha * length;
            int lo = 0;
            int hi = m_Dist.Length - 1;
            while (hi - lo > 1)
            {
                int mid = (lo + hi) / 2;
                if (m_Dist[mid] <= target)
                {
                    lo = mid;
                }
                else
                {
                    hi = mid;
                }
            }
            float span = m_Dist[hi] - m_Dist[lo];
            float frac = span > 0.0f ? (target - m_Dist[lo]) / span : 0.0f;
            u = (lo + frac) / StepsPerSegment;
        }
        else
        {
            u = alpha * segs;
        }

        k = Mathf.Min((int)u, segs - 1);
        return knots[k].Interpolate(u - k, knots[(k + 1) % knots.Count]);
    }
}
