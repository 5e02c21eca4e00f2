// Stand-in for the NGUI 3 containers (UIPanel, UIRoot, UIAnchor, UIDrawCall, UIGrid): the NGUI package can't be had here.
using System.Collections.Generic;
using UnityEngine;

public class UIPanel : MonoBehaviour
{
	public enum Clipping { None, TextureMask, SoftClip, ConstrainButDontClip }

	float mAlpha = 1f;
	int mDepth;
	public Clipping clipping = Clipping.None;
	public Vector4 baseClipRegion = Vector4.zero;
	public Vector2 clipOffset = Vector2.zero;

	public GameObject cachedGameObject { get { return gameObject; } }
	public Transform cachedTransform { get { return transform; } }
	public float alpha { get { return mAlpha; } set { mAlpha = Mathf.Clamp01(value); } }
	public int depth { get { return mDepth; } set { mDepth = value; } }

	// Clip rectangle in the panel's local space: centre x, centre y, width, height.
	public Vector4 clipRange
	{
		get { return new Vector4(baseClipRegion.x + clipOffset.x, baseClipRegion.y + clipOffset.y, baseClipRegion.z, baseClipRegion.w); }
		set { baseClipRegion = new Vector4(value.x - clipOffset.x, value.y - clipOffset.y, value.z, value.w); }
	}

	public bool IsVisible(UIWidget w)
	{
		if (w == null || !w.gameObject.activeInHierarchy) return false;
		if (clipping == Clipping.None || baseClipRegion.z <= 0f || baseClipRegion.w <= 0f) return true;
		Vector4 cr = clipRange;
		float x0 = cr.x - cr.z * 0.5f, x1 = cr.x + cr.z * 0.5f, y0 = cr.y - cr.w * 0.5f, y1 = cr.y + cr.w * 0.5f;
		float minx = float.MaxValue, maxx = float.MinValue, miny = float.MaxValue, maxy = float.MinValue;
		foreach (Vector3 c in w.local_corners())
		{
			Vector3 p = transform.InverseTransformPoint(w.cachedTransform.TransformPoint(c));
			minx = Mathf.Min(minx, p.x); maxx = Mathf.Max(maxx, p.x);
			miny = Mathf.Min(miny, p.y); maxy = Mathf.Max(maxy, p.y);
		}
		return maxx >= x0 && minx <= x1 && maxy >= y0 && miny <= y1;
	}

	// Project addition: child panels are drawn above this one. Their order is kept and their
	// depths are renumbered to follow this panel's depth.
	public void fix_children_panels()
	{
		var list = new List<UIPanel>();
		foreach (UIPanel p in GetComponentsInChildren<UIPanel>(true))
			if (p != this) list.Add(p);
		var order = new List<UIPanel>(list);
		order.Sort((a, b) => a.mDepth != b.mDepth ? a.mDepth.CompareTo(b.mDepth) : list.IndexOf(a).CompareTo(list.IndexOf(b)));
		for (int i = 0; i < order.Count; i++) order[i].mDepth = mDepth + 1 + i;
	}
}

public class UIRoot : MonoBehaviour
{
	public enum Scaling { PixelPerfect, FixedSize, FixedSizeOnMobiles }

	public Scaling scalingStyle = Scaling.PixelPerfect;
	public int manualHeight = 720;
	public int minimumHeight = 320;
	public int maximumHeight = 1536;

	// The game targets mobiles, so FixedSizeOnMobiles behaves as FixedSize.
	public int activeHeight
	{
		get
		{
			if (scalingStyle != Scaling.PixelPerfect) return Mathf.Max(2, manualHeight);
			int h = Mathf.Max(2, Screen.height);
			return Mathf.Clamp(h, minimumHeight, maximumHeight);
		}
	}

	public float pixelSizeAdjustment { get { return Screen.height > 0 ? (float)activeHeight / Screen.height : 1f; } }

	void Start() { Update(); }

	// Scales the root so that activeHeight units span the orthographic camera's height of 2.
	void Update()
	{
		float s = 2f / activeHeight;
		Vector3 ls = transform.localScale;
		if (Mathf.Abs(ls.x - s) > 1e-6f || Mathf.Abs(ls.y - s) > 1e-6f || Mathf.Abs(ls.z - s) > 1e-6f)
			transform.localScale = new Vector3(s, s, s);
	}
}

public class UIAnchor : MonoBehaviour
{
	public enum Side { BottomLeft, Left, TopLeft, Top, TopRight, Right, BottomRight, Bottom, Center }

	/// <summary>
	/// Only the side is stored, and nothing here moves the object, while NGUI's UIAnchor
	/// repositions it against its camera or container.
	/// </summary>
	public Side side = Side.Center;
}

public class UIDrawCall : MonoBehaviour
{
	// Nothing is drawn here, so there are no draw calls to release.
	public static void ReleaseAll() { }
	public static void ReleaseInactive() { }
}

public class UIGrid : MonoBehaviour
{
	public enum Arrangement { Horizontal, Vertical }
	public enum Sorting { None, Alphabetic, Numeric }

	public Arrangement arrangement = Arrangement.Horizontal;
	public Sorting sorting = Sorting.None;
	public int maxPerLine;
	public float cellWidth = 200f;
	public float cellHeight = 200f;
	public bool hideInactive = true;
	public bool repositionNow;

	void Start() { Reposition(); }

	void Update()
	{
		if (repositionNow)
		{
			repositionNow = false;
			Reposition();
		}
	}

	static int compare_numeric(Transform a, Transform b)
	{
		long x, y;
		bool xa = long.TryParse(lead_digits(a.name), out x), ya = long.TryParse(lead_digits(b.name), out y);
		if (xa && ya && x != y) return x.CompareTo(y);
		if (xa != ya) return xa ? -1 : 1;
		return string.CompareOrdinal(a.name, b.name);
	}

	static string lead_digits(string s)
	{
		int i = 0;
		if (i < s.Length && s[i] == '-') i++;
		while (i < s.Length && char.IsDigit(s[i])) i++;
		return s.Substring(0, i);
	}

	public void Reposition()
	{
		repositionNow = false;
		Transform t = transform;
		var list = new List<Transform>();
		for (int i = 0; i < t.childCount; i++)
		{
			Transform c = t.GetChild(i);
			if (!hideInactive || c.gameObject.activeSelf) list.Add(c);
		}
		switch (sorting)
		{
			case Sorting.Alphabetic: list.Sort((a, b) => string.CompareOrdinal(a.name, b.name)); break;
			case Sorting.Numeric: list.Sort(compare_numeric); break;
		}
		int x = 0, y = 0;
		foreach (Transform c in list)
		{
			float z = c.localPosition.z;
			c.localPosition = arrangement == Arrangement.Horizontal
				? new Vector3(cellWidth * x, -cellHeight * y, z)
				: new Vector3(cellWidth * y, -cellHeight * x, z);
			if (++x >= maxPerLine && maxPerLine > 0)
			{
				x = 0;
				++y;
			}
		}
	}
}
