// Stand-in for NGUI 3 scrolling and bars (UIScrollView, UIDragScrollView, UIProgressBar, UISlider, UIScrollBar): the NGUI package can't be had here.
using System.Collections.Generic;
using UnityEngine;

public class UIProgressBar : MonoBehaviour
{
	public static UIProgressBar current;

	float mValue = 1f;
	public List<EventDelegate> onChange = new List<EventDelegate>();

	public float value
	{
		get { return mValue; }
		// Only the number and the onChange listeners are handled here; there is no foreground or
		// thumb to redraw, as NGUI's bar has.
		set
		{
			float v = Mathf.Clamp01(value);
			if (v == mValue) return;
			mValue = v;
			UIProgressBar prev = current;
			current = this;
			try { EventDelegate.Execute(onChange); }
			finally { current = prev; }
		}
	}

	// Sets the value without notifying listeners (used when a scroll view syncs its bars).
	internal void set_silent(float v) { mValue = Mathf.Clamp01(v); }
}

public class UISlider : UIProgressBar
{
}

public class UIScrollBar : UISlider
{
	// Project addition: the bar's value as last set by the game's own scrolling code.
	public float real_value;
}

public class UIScrollView : MonoBehaviour
{
	public enum Movement { Horizontal, Vertical, Unrestricted }
	public delegate void OnDragNotification();

	public Movement movement = Movement.Horizontal;
	public float momentumAmount = 35f;
	public bool restrictWithinPanel = true;
	public UIScrollBar horizontalScrollBar;
	public UIScrollBar verticalScrollBar;
	public Vector3 currentMomentum = Vector3.zero;
	public OnDragNotification onPositionUpdated;

	bool mPressed;
	bool mSyncing;
	bool mHooked;

	public bool isDragging { get { return mPressed; } }
	public UIPanel panel { get { return GetComponent<UIPanel>(); } }

	// Content bounds in this object's local space.
	public Bounds bounds { get { return NGUIMath.CalculateRelativeWidgetBounds(transform, transform); } }

	bool can_x { get { return movement != Movement.Vertical; } }
	bool can_y { get { return movement != Movement.Horizontal; } }

	void Start() { hook_bars(); }

	void hook_bars()
	{
		if (mHooked) return;
		mHooked = true;
		if (horizontalScrollBar != null) EventDelegate.Add(horizontalScrollBar.onChange, on_bar_change);
		if (verticalScrollBar != null) EventDelegate.Add(verticalScrollBar.onChange, on_bar_change);
	}

	void on_bar_change()
	{
		if (mSyncing) return;
		Vector2 cur = drag_amount();
		SetDragAmount(horizontalScrollBar != null ? horizontalScrollBar.value : cur.x,
			verticalScrollBar != null ? verticalScrollBar.value : cur.y, false);
	}

	// Clip rectangle in local space: centre x, centre y, width, height.
	Vector4 clip()
	{
		UIPanel p = panel;
		return p != null ? p.clipRange : Vector4.zero;
	}

	Vector2 drag_amount()
	{
		Bounds b = bounds;
		Vector4 c = clip();
		float x = 0f, y = 0f;
		float rx = b.size.x - c.z, ry = b.size.y - c.w;
		if (rx > 0f && c.z > 0f) x = (c.x - c.z * 0.5f - b.min.x) / rx;
		if (ry > 0f && c.w > 0f) y = (b.max.y - (c.y + c.w * 0.5f)) / ry;
		return new Vector2(Mathf.Clamp01(x), Mathf.Clamp01(y));
	}

	// Shifts the content so that the clip shows the given fraction (0 = left/top, 1 = right/bottom).
	public void SetDragAmount(float x, float y, bool updateScrollbars)
	{
		UIPanel p = panel;
		if (p == null) return;
		Bounds b = bounds;
		Vector4 c = p.clipRange;
		Vector2 offset = p.clipOffset;
		if (can_x && c.z > 0f)
		{
			float cx = b.min.x + c.z * 0.5f + Mathf.Max(0f, b.size.x - c.z) * x;
			offset.x = cx - p.baseClipRegion.x;
		}
		if (can_y && c.w > 0f)
		{
			float cy = b.max.y - c.w * 0.5f - Mathf.Max(0f, b.size.y - c.w) * y;
			offset.y = cy - p.baseClipRegion.y;
		}
		set_offset(p, offset);
		if (updateScrollbars) UpdateScrollbars(false);
		if (onPositionUpdated != null) onPositionUpdated();
	}

	void set_offset(UIPanel p, Vector2 offset)
	{
		Vector2 d = offset - p.clipOffset;
		p.clipOffset = offset;
		transform.localPosition -= new Vector3(d.x, d.y, 0f);
	}

	public void ResetPosition()
	{
		currentMomentum = Vector3.zero;
		SetDragAmount(0f, 0f, false);
		UpdateScrollbars(true);
	}

	public void UpdateScrollbars(bool recalculateBounds)
	{
		// recalculateBounds is ignored because the bounds are measured afresh on every call, while
		// NGUI caches the bounds and measures them again only when this is true.
		Vector2 a = drag_amount();
		mSyncing = true;
		try
		{
			if (horizontalScrollBar != null) horizontalScrollBar.value = a.x;
			if (verticalScrollBar != null) verticalScrollBar.value = a.y;
		}
		finally { mSyncing = false; }
	}

	// Project addition: recomputes the bars after the content changed.
	public void refresh_scrollbar()
	{
		hook_bars();
		UpdateScrollbars(true);
	}

	public void Press(bool pressed)
	{
		mPressed = pressed;
		if (pressed) currentMomentum = Vector3.zero;
	}

	public void MoveRelative(Vector3 relative)
	{
		UIPanel p = panel;
		if (p == null) return;
		if (!can_x) relative.x = 0f;
		if (!can_y) relative.y = 0f;
		set_offset(p, p.clipOffset - new Vector2(relative.x, relative.y));
		// The clip is clamped at once, so a drag cannot pull past the content edges; NGUI's
		// default drag effect allows that overshoot and then springs back.
		if (restrictWithinPanel) restrict(p);
		UpdateScrollbars(false);
		if (onPositionUpdated != null) onPositionUpdated();
	}

	// Keeps the clip inside the content (content smaller than the clip sticks to the left/top).
	void restrict(UIPanel p)
	{
		Bounds b = bounds;
		Vector4 c = p.clipRange;
		Vector2 offset = p.clipOffset;
		float half_w = c.z * 0.5f, half_h = c.w * 0.5f;
		if (can_x && c.z > 0f)
		{
			float cx = b.size.x <= c.z ? b.min.x + half_w : Mathf.Clamp(c.x, b.min.x + half_w, b.max.x - half_w);
			offset.x += cx - c.x;
		}
		if (can_y && c.w > 0f)
		{
			float cy = b.size.y <= c.w ? b.max.y - half_h : Mathf.Clamp(c.y, b.min.y + half_h, b.max.y - half_h);
			offset.y += cy - c.y;
		}
		set_offset(p, offset);
	}

	void Update()
	{
		if (mPressed || currentMomentum.sqrMagnitude < 0.0001f)
		{
			if (!mPressed) currentMomentum = Vector3.zero;
			return;
		}
		float dt = Time.deltaTime;
		MoveRelative(currentMomentum * (dt * 60f));
		currentMomentum *= Mathf.Pow(0.9f, dt * 60f);
	}
}

public class UIDragScrollView : MonoBehaviour
{
	UIScrollView mScroll;

	public UIScrollView scrollView
	{
		get
		{
			if (mScroll == null) mScroll = NGUITools.FindInParents<UIScrollView>(gameObject);
			return mScroll;
		}
		set { mScroll = value; }
	}

	public void OnPress(bool pressed)
	{
		UIScrollView sv = scrollView;
		if (enabled && sv != null) sv.Press(pressed);
	}

	public void OnDrag(Vector2 delta)
	{
		UIScrollView sv = scrollView;
		if (!enabled || sv == null) return;
		UIRoot root = NGUITools.FindInParents<UIRoot>(gameObject);
		float k = root != null ? root.pixelSizeAdjustment : 1f;
		sv.MoveRelative(new Vector3(delta.x * k, delta.y * k, 0f));
	}
}
