/*
 * Buttons to finish or undo defence deployment. Finishing drops the tool, queues save_defence with
 * the current defence units and heroes, fires on_deploy_end and switches to builder mode.
 * Reverting is refused when the camp has no capacity left or nothing is deployed. Otherwise a
 * confirm dialog queues revert_defence and fires on_confirm_revert.
 */
using UnityEngine;
using System.Collections;

public class DeployRightPanel : BaseGuiElement 
{
	public UIButtonMessage end_deploy;
	public UIButtonMessage revert_deploy;
	
	public SimpleDelegate on_deploy_end;
	public SimpleDelegate on_confirm_revert;

	public override void Start()	
	{		
		setup_button(end_deploy, "on_end_deploy", LanguageManager.get_key("hud_btn_end_deploy"), "text");
		setup_button(revert_deploy, "on_revert_deploy", LanguageManager.get_key("hud_btn_revert_deploy"), "text");
	}
	
	private void on_end_deploy()
	{
		Config.field.set_tool("none");
		Config.request_queue.add_queued_command("save_defence", new Hashtable(){{"units", Config.app_user.defence_units}, {"heroes", HeroesManager.heroes_defence()}});
		if(on_deploy_end != null)
		{
			on_deploy_end();
		}
		// The mode changes only after the save is queued and the callback has run.
		Config.mode = StageMode.MODE_BUILDER;
	}

	private void on_revert_deploy()
	{
		if(UnitsCapacityManager.no_capacity_left)
		{
			Config.gui_manager.spawn_error_text(LanguageManager.get_key("not_enough_size_in_camp"));
			return;
		}
	
		// Heroes count as well, so reverting is allowed with no units as long as some hero is in
		// defence.
		if(DefenceUnitsManager.defence_count == 0 && !HeroesManager.is_any_hero_in_defence())
		{
			// there are no units to remove
			Config.gui_manager.spawn_error_text(LanguageManager.get_key("error_no_units_in_defence"));
			return;
		}

		Hashtable data = new Hashtable();
		data.Add("title", LanguageManager.get_key("revert_all_confirm_title"));
		data.Add("text", LanguageManager.get_key("revert_all_confirm_text"));
		data.Add("on_ok", new SimpleDelegate(on_revert_confirm));
		AlertDialog.show_dialog(data);
	}
	
	private void on_revert_confirm()
	{
		// revert_defence is sent with an empty units value rather than a list.
		Config.request_queue.add_queued_command("revert_defence", new Hashtable(){{"units", ""}});
		if(on_confirm_revert != null)
		{
			on_confirm_revert();
		}
	}
}
