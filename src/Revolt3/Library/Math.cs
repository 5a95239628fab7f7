using UnityEngine;

namespace Revolt3.Library
{
	// Vector helpers on the ground (XZ) plane.
	public static class Math
	{
		static Vector3 OnXZ(Vector3 _v)
		{
			return new Vector3(_v.x, 0f, _v.z);
		}

		// Unsigned angle in degrees between the XZ projections.
		public static float AngleOnXZPlane(Vector3 _from, Vector3 _to)
		{
			return Vector3.Angle(OnXZ(_from), OnXZ(_to));
		}

		public static float DotOnXZPlane(Vector3 _a, Vector3 _b)
		{
			return Vector3.Dot(OnXZ(_a).normalized, OnXZ(_b).normalized);
		}

		// Direction between the XZ directions of _from and _to, normalized.
		public static Vector3 LerpOnXZPlaneNormalized(Vector3 _from, Vector3 _to, float _t)
		{
			return Vector3.Lerp(OnXZ(_from).normalized, OnXZ(_to).normalized, _t).normalized;
		}
	}
}
