/*
 * Gives dialogs and panels shared helpers for wiring NGUI buttons to methods by name, setting
 * button labels and icons, enabling or disabling buttons, and attaching hover tooltips. Every
 * handler is routed back to this component's own GameObject. Clicks therefore call methods,
 * selected by string name, on the subclass. Tooltips call on_over and on_out here, which drive the
 * global Tooltip. Component lookups are cached lazily on first access.
 */
using UnityEngine;

public class BaseGuiElement : MonoBehaviour {
	[HideInInspector] private GameObject _cachedGameObject;
	[HideInInspector] private Transform _cachedTransform;
	
	public Transform cachedTransform {
		get {
			if (_cachedTransform == null) {
				_cachedTransform = transform;
			}
			return _cachedTransform;
		}
	}
	public GameObject cachedGameObject {
		get {
			if (_cachedGameObject == null) {
				_cachedGameObject = gameObject;
			}
			return _cachedGameObject;
		}
	}
	
	public virtual void Start() {
	}
	
	public virtual void update_language() {
	}
	
	/// <summary>
	/// Does nothing if the button has no child called label_name, or if that child has no UILabel.
	/// </summary>
	public void update_button_text(UIButtonMessage button, string label, string label_name = "text") {
		var tr = button.transform.Find(label_name);
		if (tr) {
			var tf = tr.GetComponent<UILabel>();
			if (tf) {
				tf.text = label;
			}
		}
	}
	
	public void setup_toggle_button(UIButtonMessage button, string function, out UISprite back, out UISprite icon) {
		setup_button(button, function);
		back = button.transform.Find("Background").GetComponent<UISprite>();
		icon = button.transform.Find("Icon").GetComponent<UISprite>();
	}
	
	/// <summary>
	/// The icon child is optional. When it exists, MakePixelPerfect resets the sprite to its native
	/// size after the sprite is swapped.
	/// </summary>
	public void setuo_button_icon(UIButtonMessage button, string icon, string icon_name = "icon") {
		var tr = button.transform.transform.Find(icon_name);
		if (tr) {
			var uisprite = tr.GetComponent<UISprite>();
			uisprite.spriteName = icon;
			uisprite.MakePixelPerfect();
		}
	}
	
	/// <summary>
	/// A null button is only logged. Later calls that use the button still fail, as in
	/// setup_toggle_button, which finds children right after this call.
	/// </summary>
	public void setup_button(UIButtonMessage button, string function) {
		if (button == null) {
			Debug.Log("BaseGuiElement->button<-is=null.");
			return;
		}
		// The handler is looked up by name on this component's GameObject, so the method must
		// exist on a script attached to it.
		button.target = gameObject;
		button.functionName = function;
	}
	
	public void setup_button(UIButtonMessage button, string function, string label, string label_name = "text") {
		setup_button(button, function);
		var tr = button.transform.Find(label_name);
		if (tr) {
			var tf = tr.GetComponent<UILabel>();
			if (tf) {
				tf.text = label;
			}
		}
	}
	
	/// <summary>
	/// Greying the background and turning off the collider stop both the click message and any
	/// touch or hover from reaching the button.
	/// </summary>
	public void disable_button(UIButtonMessage button, string bg_sprite = "Background") {
		button.enabled = false;
		var sprite = button.transform.Find(bg_sprite).GetComponent<UISprite>();
		if (sprite != null) {
			sprite.color = Color.grey;
		}
		button.collider.enabled = false;
	}
	
	public void enable_button(UIButtonMessage button, string bg_sprite = "Background") {
		button.enabled = true;
		var sprite = button.transform.Find(bg_sprite).GetComponent<UISprite>();
		if (sprite != null) {
			sprite.color = Color.white;
		}
		button.collider.enabled = true;
	}
	
	public TooltipTarget setup_tooltip(UIWidget widget, object content) {
		return setup_tooltip(widget.gameObject, content, TooltipType.String);
	}
	
	/// <summary>
	/// On mobile no tooltip is attached and null is returned, so callers must check for null.
	/// </summary>
	public TooltipTarget setup_tooltip(GameObject obj, object content, TooltipType type = TooltipType.String) {
		if (Config.is_mobile) {
			return null;
		}
		var tooltipTarget = obj.GetComponent<TooltipTarget>();
		// An object that already has a tooltip only gets new content. Its type and the hover
		// handlers wired the first time stay as they were, so calling again never adds duplicate
		// messages.
		if (tooltipTarget) {
			tooltipTarget.content = content;
			return tooltipTarget;
		}
		tooltipTarget = obj.AddComponent<TooltipTarget>();
		tooltipTarget.content = content;
		tooltipTarget.tooltip_type = type;
		var over = obj.AddComponent<UIButtonMessage>();
		over.target = gameObject;
		over.functionName = "on_over";
		over.trigger = UIButtonMessage.Trigger.OnMouseOver;
		var out_0 = obj.AddComponent<UIButtonMessage>();
		out_0.target = gameObject;
		out_0.functionName = "on_out";
		out_0.trigger = UIButtonMessage.Trigger.OnMouseOut;
		// A collider is added only when none exists. It is sized to the widget bounds, where size
		// equals extents times 2, so hover events have something to hit.
		var col = obj.collider as BoxCollider;
		if (!col) {
			col = obj.AddComponent<BoxCollider>();
			var b = NGUIMath.CalculateRelativeWidgetBounds(obj.transform);
			col.center = b.center;
			col.size = b.extents * 2f;
		}
		return tooltipTarget;
	}
	
	/// <summary>
	/// sender is the hovered object, which holds the TooltipTarget added by setup_tooltip.
	/// </summary>
	void on_over(GameObject sender) {
		var target = sender.GetComponent<TooltipTarget>();
		Tooltip.show(target);
	}
	
	void on_out() {
		Tooltip.hide();
	}
}
