/*
 * Shows a general message box with a title, text and optional OK and cancel buttons that run
 * caller-supplied callbacks before closing. It is opened through show_dialog with a Hashtable. In
 * that table, "title" and "text" are required and every other key is optional. Presence alone acts
 * as a flag for "no_ok" and "no_close". Depth 30 puts it above ordinary dialogs, and opening it
 * plays a warning sound.
 */
using System.Collections;
using UnityEngine;

public class AlertDialog : GenericBaseDialog<AlertDialog> {
	public UIButtonMessage ok_btn;
	public UIButtonMessage cancel_btn;
	public UIButtonMessage close_btn;
	public UILabel title;
	public UILabel text;
	
	private SimpleDelegate _on_ok;
	private SimpleDelegate _on_cancel;
	
	public static string get_prefab_path() {
		return "Dialogs/AlertDialog";
	}
	
	public override void Start() {
		base.Start();
		var p = GetComponent<UIPanel>();
		p.depth = 30;
		p.fix_children_panels();
	}
	
	public override void init_dialog(Hashtable param) {
		// Without "ok_label", the OK button uses the localized "ok" key.
		setup_button(ok_btn, "on_ok", param.ContainsKey("ok_label") ? param["ok_label"].ToString() : LanguageManager.get_key("ok"));
		if (param.ContainsKey("cancel_label")) {
			setup_button(cancel_btn, "on_cancel", param["cancel_label"].ToString());
		} else {
			cancel_btn.gameObject.SetActive(false);
			ok_btn.transform.localPosition = new Vector3(0f, -95f, 0f);
		}
		if (param.ContainsKey("on_ok")) {
			_on_ok = param["on_ok"] as SimpleDelegate;
		}
		if (param.ContainsKey("on_cancel")) {
			_on_cancel = param["on_cancel"] as SimpleDelegate;
		}
		// ToString on a missing key would throw, so callers must always supply title and text.
		title.text = param["title"].ToString();
		text.text = param["text"].ToString();
		if (param.ContainsKey("no_ok")) {
			ok_btn.gameObject.SetActive(false);
		}
		// The close button only closes. Neither callback runs.
		setup_button(close_btn, "close");
		if (param.ContainsKey("no_close")) {
			close_btn.gameObject.SetActive(false);
		}
	}
	
	/// <summary>
	/// The callback runs before close, so it can open another dialog or read state while this one
	/// is still open.
	/// </summary>
	void on_ok() {
		if (_on_ok != null) {
			_on_ok();
		}
		close();
	}
	
	void on_cancel() {
		if (_on_cancel != null) {
			_on_cancel();
		}
		close();
	}
	
	public override bool animate {
		get {
			return true;
		}
	}
	
	public override void play_open_sound() {
		SoundManager.Instance.play("gui/warning");
	}
}
