// Stand-in for NGUI 3 event handling (EventDelegate, UICamera, UIButtonMessage, UIInput, UIToggle): the NGUI package can't be had here.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

public class EventDelegate
{
	public delegate void Callback();

	MonoBehaviour mTarget;
	string mMethodName;
	Callback mCallback;
	public bool oneShot;

	public EventDelegate() { }
	public EventDelegate(Callback call) { mCallback = call; }
	public EventDelegate(MonoBehaviour target, string methodName) { mTarget = target; mMethodName = methodName; }

	public MonoBehaviour target { get { return mTarget; } set { mTarget = value; mCallback = null; } }
	public string methodName { get { return mMethodName; } set { mMethodName = value; mCallback = null; } }

	// Calls the callback, or the target's parameterless method of that name (any visibility).
	public bool Execute()
	{
		if (mCallback != null)
		{
			mCallback();
			return true;
		}
		if (mTarget == null || string.IsNullOrEmpty(mMethodName)) return false;
		for (Type t = mTarget.GetType(); t != null; t = t.BaseType)
		{
			MethodInfo m = t.GetMethod(mMethodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
			if (m != null)
			{
				m.Invoke(mTarget, null);
				return true;
			}
		}
		Debug.LogWarning("EventDelegate: " + mTarget.GetType().Name + " has no method " + mMethodName);
		return false;
	}

	public static void Execute(List<EventDelegate> list)
	{
		if (list == null) return;
		foreach (EventDelegate d in list.ToArray())
		{
			if (d == null) continue;
			d.Execute();
			if (d.oneShot) list.Remove(d);
		}
	}

	public static void Add(List<EventDelegate> list, EventDelegate ev)
	{
		if (list == null || ev == null) return;
		foreach (EventDelegate d in list)
			if (d == ev || (d.mCallback != null && d.mCallback == ev.mCallback) ||
			    (d.mCallback == null && ev.mCallback == null && d.mTarget == ev.mTarget && d.mMethodName == ev.mMethodName)) return;
		list.Add(ev);
	}

	public static EventDelegate Add(List<EventDelegate> list, Callback callback)
	{
		var ev = new EventDelegate(callback);
		Add(list, ev);
		return ev;
	}
}

/// <summary>
/// This UICamera reads no input and casts no rays, so it never sends OnHover, OnPress or OnClick,
/// and currentTouch, lastHit and fallThrough change only when other code sets them. NGUI's UICamera
/// processes mouse and touch input every frame and sends those events.
/// </summary>
public class UICamera : MonoBehaviour
{
	public class MouseOrTouch
	{
		public Vector2 pos;
		public Vector2 delta;
		public Vector2 totalDelta;
		public GameObject current;
		public GameObject pressed;
	}

	static readonly List<UICamera> list = new List<UICamera>();

	public static UICamera current;
	public static Camera currentCamera;
	public static MouseOrTouch currentTouch;
	public static GameObject fallThrough;
	public static RaycastHit lastHit;
	public static Vector2 lastTouchPosition = Vector2.zero;

	public float touchClickThreshold = 40f;
	public float touchDragThreshold = 40f;

	public static Camera mainCamera
	{
		get { return list.Count > 0 ? list[0].GetComponent<Camera>() : null; }
	}

	void Awake()
	{
		if (!list.Contains(this)) list.Add(this);
		if (current == null)
		{
			current = this;
			currentCamera = GetComponent<Camera>();
		}
	}

	void OnDestroy()
	{
		list.Remove(this);
		if (current == this)
		{
			current = list.Count > 0 ? list[0] : null;
			currentCamera = current != null ? current.GetComponent<Camera>() : null;
		}
	}
}

public class UIButtonMessage : MonoBehaviour
{
	public enum Trigger { OnClick, OnMouseOver, OnMouseOut, OnPress, OnRelease, OnDoubleClick }

	public GameObject target;
	public string functionName;
	public Trigger trigger = Trigger.OnClick;
	public bool includeChildren;

	public void OnHover(bool isOver)
	{
		if (enabled && ((isOver && trigger == Trigger.OnMouseOver) || (!isOver && trigger == Trigger.OnMouseOut))) Send();
	}

	public void OnPress(bool isPressed)
	{
		if (enabled && ((isPressed && trigger == Trigger.OnPress) || (!isPressed && trigger == Trigger.OnRelease))) Send();
	}

	public void OnClick() { if (enabled && trigger == Trigger.OnClick) Send(); }

	public void OnDoubleClick() { if (enabled && trigger == Trigger.OnDoubleClick) Send(); }

	// Sends functionName to the target (or this object) with this button's object as the argument.
	void Send()
	{
		if (string.IsNullOrEmpty(functionName)) return;
		GameObject go = target != null ? target : gameObject;
		if (includeChildren) go.BroadcastMessage(functionName, gameObject, SendMessageOptions.DontRequireReceiver);
		else go.SendMessage(functionName, gameObject, SendMessageOptions.DontRequireReceiver);
	}
}

/// <summary>
/// No text is typed into this UIInput. value changes only when code sets it, and onSubmit runs only
/// through Submit. NGUI's UIInput takes keyboard input while selected and submits on Enter.
/// </summary>
public class UIInput : MonoBehaviour
{
	public static UIInput current;

	UILabel mLabel;
	string mValue = "";
	string mDefaultText = "";
	bool mSelected;
	public int characterLimit;
	public List<EventDelegate> onSubmit = new List<EventDelegate>();

	public UILabel label
	{
		get
		{
			if (mLabel == null) mLabel = GetComponentInChildren<UILabel>();
			return mLabel;
		}
		set { mLabel = value; update_label(); }
	}

	public string defaultText { get { return mDefaultText; } set { mDefaultText = value ?? ""; update_label(); } }

	public string value
	{
		get { return mValue; }
		set
		{
			string v = value ?? "";
			if (characterLimit > 0 && v.Length > characterLimit) v = v.Substring(0, characterLimit);
			mValue = v;
			update_label();
		}
	}

	public string text { get { return value; } set { this.value = value; } }

	public bool isSelected { get { return mSelected; } set { mSelected = value; update_label(); } }

	void update_label()
	{
		UILabel l = label;
		if (l != null) l.text = string.IsNullOrEmpty(mValue) && !mSelected ? mDefaultText : mValue;
	}

	// For the host: submits the current value as pressing Enter would.
	public void Submit()
	{
		UIInput prev = current;
		current = this;
		try { EventDelegate.Execute(onSubmit); }
		finally { current = prev; }
	}
}

public class UIToggle : MonoBehaviour
{
	static readonly List<UIToggle> list = new List<UIToggle>();
	public static UIToggle current;

	public int group;
	public bool optionCanBeNone;
	bool mValue;
	public List<EventDelegate> onChange = new List<EventDelegate>();

	public bool value
	{
		get { return mValue; }
		set
		{
			if (mValue == value) return;
			if (!value && group != 0 && !optionCanBeNone && !any_other_checked()) return;
			mValue = value;
			if (value && group != 0)
				foreach (UIToggle t in list.ToArray())
					if (t != this && t != null && t.group == group && t.mValue) t.value = false;
			UIToggle prev = current;
			current = this;
			try { EventDelegate.Execute(onChange); }
			finally { current = prev; }
		}
	}

	public bool isChecked { get { return value; } set { this.value = value; } }

	bool any_other_checked()
	{
		foreach (UIToggle t in list)
			if (t != this && t != null && t.group == group && t.mValue) return true;
		return false;
	}

	void OnEnable() { if (!list.Contains(this)) list.Add(this); }
	void OnDisable() { list.Remove(this); }

	public void OnClick()
	{
		if (!enabled) return;
		if (group != 0 && mValue && !optionCanBeNone) return;
		value = !mValue;
	}
}
