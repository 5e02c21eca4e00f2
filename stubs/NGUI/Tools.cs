// Stand-in for the NGUI 3 helpers (NGUITools, NGUIMath, NGUIText): the NGUI package can't be had here.
using UnityEngine;

public static class NGUITools
{
	static void attach(GameObject parent, GameObject go)
	{
		if (parent == null) return;
		Transform t = go.transform;
		t.parent = parent.transform;
		t.localPosition = Vector3.zero;
		t.localRotation = Quaternion.identity;
		t.localScale = Vector3.one;
		go.layer = parent.layer;
	}

	public static GameObject AddChild(GameObject parent)
	{
		var go = new GameObject();
		attach(parent, go);
		return go;
	}

	public static GameObject AddChild(GameObject parent, GameObject prefab)
	{
		var go = Object.Instantiate(prefab) as GameObject;
		if (go == null) return null;
		go.name = prefab.name;
		attach(parent, go);
		return go;
	}

	// One more than the highest widget depth under the object's root.
	public static int CalculateNextDepth(GameObject go)
	{
		int depth = -1;
		if (go == null) return 0;
		foreach (UIWidget w in go.transform.root.GetComponentsInChildren<UIWidget>(true))
			depth = Mathf.Max(depth, w.depth);
		return depth + 1;
	}

	public static T AddWidget<T>(GameObject go) where T : UIWidget
	{
		int depth = CalculateNextDepth(go);
		GameObject child = AddChild(go);
		child.name = typeof(T).Name;
		T w = child.AddComponent<T>();
		w.depth = depth;
		return w;
	}

	public static UISprite AddSprite(GameObject go, UIAtlas atlas, string spriteName)
	{
		UISprite s = AddWidget<UISprite>(go);
		s.name = spriteName;
		s.atlas = atlas;
		s.spriteName = spriteName;
		return s;
	}

	public static T FindInParents<T>(GameObject go) where T : Component
	{
		return go != null ? FindInParents<T>(go.transform) : null;
	}

	public static T FindInParents<T>(Transform t) where T : Component
	{
		for (; t != null; t = t.parent)
		{
			T comp = t.GetComponent<T>();
			if (comp != null) return comp;
		}
		return null;
	}

	// Detaches a GameObject from its parent right away, then destroys it.
	public static void Destroy(Object obj)
	{
		if (obj == null) return;
		var go = obj as GameObject;
		if (go != null) go.transform.parent = null;
		Object.Destroy(obj);
	}

	// Activating turns on the object and everything below it; deactivating turns off the object.
	public static void SetActive(GameObject go, bool state)
	{
		if (go == null) return;
		if (state) activate(go.transform);
		else go.SetActive(false);
	}

	static void activate(Transform t)
	{
		t.gameObject.SetActive(true);
		for (int i = 0; i < t.childCount; i++) activate(t.GetChild(i));
	}
}

public static class NGUIMath
{
	public static Bounds CalculateRelativeWidgetBounds(Transform trans)
	{
		return CalculateRelativeWidgetBounds(trans, trans);
	}

	// Bounds of all active widgets under content, in relativeTo's local space.
	public static Bounds CalculateRelativeWidgetBounds(Transform relativeTo, Transform content)
	{
		if (relativeTo == null || content == null) return new Bounds(Vector3.zero, Vector3.zero);
		bool any = false;
		Vector3 min = Vector3.zero, max = Vector3.zero;
		foreach (UIWidget w in content.GetComponentsInChildren<UIWidget>())
		{
			if (!w.enabled) continue;
			foreach (Vector3 c in w.local_corners())
			{
				Vector3 p = relativeTo.InverseTransformPoint(w.cachedTransform.TransformPoint(c));
				if (!any)
				{
					min = max = p;
					any = true;
				}
				else
				{
					min = Vector3.Min(min, p);
					max = Vector3.Max(max, p);
				}
			}
		}
		if (!any) return new Bounds(Vector3.zero, Vector3.zero);
		return new Bounds((min + max) * 0.5f, max - min);
	}
}

public static class NGUIText
{
	// "rrggbb" hex for a colour, as used in [rrggbb] label codes.
	public static string EncodeColor(Color c)
	{
		int r = Mathf.Clamp(Mathf.RoundToInt(c.r * 255f), 0, 255);
		int g = Mathf.Clamp(Mathf.RoundToInt(c.g * 255f), 0, 255);
		int b = Mathf.Clamp(Mathf.RoundToInt(c.b * 255f), 0, 255);
		return r.ToString("X2") + g.ToString("X2") + b.ToString("X2");
	}
}
