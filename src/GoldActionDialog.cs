/*
 * Confirmation dialog for a gold purchase: it shows a title, a text and a button labelled with the
 * gold amount, runs the optional "on_ok" or "on_cancel" callback from the param table, and then
 * closes in either case.
 */
using System.Collections;
using UnityEngine;

public class GoldActionDialog : GenericBaseDialog<GoldActionDialog>
{
	public UILabel title;
	public UILabel text;

	public UIButtonMessage button;
	public UIButtonMessage close_btn;

	public static string get_prefab_path()
	{
		return "Dialogs/GoldActionDialog";
	}

	private SimpleDelegate on_ok;
	private SimpleDelegate on_cancel;

	public override void init_dialog(Hashtable param)
	{
		title.text = (string) param["title"];
		text.text = (string) param["text"];

		setup_button(close_btn, "on_cancel_click");
		// The "gold" entry is required, because ToString is called on it directly.
		setup_button(button, "on_ok_click", param["gold"].ToString(), "text");

		on_ok = param.ContainsKey("on_ok") ? param["on_ok"] as SimpleDelegate : null;
		on_cancel = param.ContainsKey("on_cancel") ? param["on_cancel"] as SimpleDelegate : null;
	}

	private void on_ok_click()
	{
		if (on_ok != null) {
			on_ok();
		}
		
		close();
	}

	private void on_cancel_click()
	{
		if (on_cancel != null) {
			on_cancel();
		}
		
		close();
	}
}
