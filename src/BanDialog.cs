/*
 * Shows a ban notice with a live countdown and logs the player back in when it runs out.
 * init_dialog reads the remaining time from the "time" key. Update then lowers it each frame and
 * refreshes the timer label. Once the time goes below zero, on_ok closes the dialog and calls
 * relogin. The dialog has no button of its own.
 */
using System.Collections;
using UnityEngine;

public class BanDialog : GenericBaseDialog<BanDialog> {
	public UILabel title;
	public UILabel text;
	public UILabel timer;
	
	private double _total_time;
	
	public static string get_prefab_path() {
		return "Dialogs/BanDialog";
	}
	
	public override void Start() {
		base.Start();
		var p = GetComponent<UIPanel>();
		p.depth = 30;
		p.fix_children_panels();
	}
	
	public override void init_dialog(Hashtable param) {
		// "time" is required. It is parsed as a float and then counted down in double precision.
		_total_time = float.Parse(param["time"].ToString());
		title.text = LanguageManager.get_key("ban_dialog_title");
		text.text = LanguageManager.get_key("ban_dialog_text");
	}
	
	void Update() {
		_total_time -= Time.deltaTime;
		// The label is refreshed every frame until the remaining time drops below zero.
		if (_total_time >= 0) {
			timer.text = StringHelper.seconds_to_time((float)_total_time, 4);
		} else {
			on_ok();
		}
	}
	
	void on_ok() {
		close();
		Config.scene.relogin();
	}
	
	public override bool animate {
		get {
			return true;
		}
	}
}
