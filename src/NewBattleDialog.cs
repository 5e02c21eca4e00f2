/*
 * Lists the battles that arrived since the player last looked, one item per attack, and totals
 * their rating changes into a coloured score. OK runs an optional callback and then closes; the
 * close button calls close_all.
 */
using System.Collections;

using UnityEngine;

public class NewBattleDialog : GenericBaseDialog<NewBattleDialog>
{
	public UIButtonMessage close_btn;
	public UIButtonMessage ok_btn;

	public UILabel title;
	public UILabel text;
	public UILabel score;

	public UIScrollView view;
	public UIGrid items_container;
	
	SimpleDelegate _callback;

	public static string get_prefab_path()
	{
		return "Dialogs/NewBattleDialog";
	}
	
	public override bool animate
	{
		get { return true; }
	}

	public override void Start()
	{
		setup_button(close_btn, "close_all");
		setup_button(ok_btn, "on_ok", LanguageManager.get_key("OK"), "text");
		
		title.text = LanguageManager.get_key("new_battle_dlg_title");
		text.text = LanguageManager.get_key("new_battle_dlg_text");
	}
	
	public override void init_dialog(Hashtable param)
	{
		var prefab = ResourcesManager.GetPrefab("UIItems/NewBattleDialogItem") as GameObject;
		int sum = 0;
		
		if (param.Contains("on_ok")) _callback = param["on_ok"] as SimpleDelegate;
		
		foreach (var attack in AttackListManager.new_attacks())
		{
			var item_object = NGUITools.AddChild(items_container.gameObject, prefab);
			var item_script = item_object.GetComponent<NewBattleDialogItem>();
			
			item_script.init(attack);
			
			sum += attack.Rating;
		}

		var color = sum >= 0 ? "[00ff00]" : "[ff0000]";
		// A non-negative total is green and a negative one red; only positive totals get "+", e.g.
		// 5 gives "+5", 0 gives "0" and -3 gives "-3".
		score.text = LanguageManager.get_key("new_battle_dlg_score", color, sum > 0 ? ("+" + sum) : sum.ToString());
		
		items_container.Reposition();
		refresh();

		view.ResetPosition();
		view.refresh_scrollbar();
	
		// The scroll reset runs again 0.1 seconds later, after the grid has been laid out.
		Invoke("reset_position", 0.1f);
	}
	
	void reset_position()
	{
		view.ResetPosition();
		view.refresh_scrollbar();
	}
	
	void on_ok()
	{
		if (_callback != null) _callback();

		close();
	}
}
