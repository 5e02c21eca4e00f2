using UnityEngine;

public static class Math3D
{
	/// <summary>The rect with its position and size rounded to whole pixels (TutorialOverlay's highlight).</summary>
	public static Rect RountRect(this Rect rect)
	{
		return new Rect(Mathf.Round(rect.x), Mathf.Round(rect.y), Mathf.Round(rect.width), Mathf.Round(rect.height));
	}

	/// <summary>
	/// The first point of the segment from <paramref name="from"/> to <paramref name="to"/> that lies
	/// inside <paramref name="bounds"/> (the entry point when <paramref name="from"/> is outside).
	/// Returns false when the segment never touches the bounds.
	/// </summary>
	public static bool get_projection_to_bounds(Bounds bounds, Vector3 from, Vector3 to, out Vector3 result)
	{
		result = from;
		Vector3 min = bounds.min;
		Vector3 max = bounds.max;
		Vector3 dir = to - from;
		float t_min = 0f;
		float t_max = 1f;
		float[] ps = { from.x, from.y, from.z }, ds = { dir.x, dir.y, dir.z };
		float[] los = { min.x, min.y, min.z }, his = { max.x, max.y, max.z };
		for (int axis = 0; axis < 3; axis++)
		{
			float p = ps[axis], d = ds[axis], lo = los[axis], hi = his[axis];
			if (Mathf.Abs(d) < 1e-6f)
			{
				if (p < lo - 1e-4f || p > hi + 1e-4f)
				{
					return false;
				}
				continue;
			}
			float t1 = (lo - p) / d;
			float t2 = (hi - p) / d;
			if (t1 > t2)
			{
				float tmp = t1; t1 = t2; t2 = tmp;
			}
			t_min = Mathf.Max(t_min, t1);
			t_max = Mathf.Min(t_max, t2);
			if (t_min > t_max)
			{
				return false;
			}
		}
		result = from + dir * t_min;
		return true;
	}
}
