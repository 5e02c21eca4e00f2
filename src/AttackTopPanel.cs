/*
 * Shows the remaining attack or view time at the top of the battle screen, scaled by the shared
 * top-GUI scale. Both methods choose the attack timer when its whole-second value is positive and
 * fall back to the view timer. Only refresh writes the time value, and it does nothing for PvE or
 * view users.
 */
using UnityEngine;

public class AttackTopPanel : BaseGuiElement 
{
	public UILabel time_label;
	public UILabel time_value;
	
	public override void Start()
	{
		transform.localScale = new Vector3(SharedConfig.gui_scale_top, SharedConfig.gui_scale_top, SharedConfig.gui_scale_top);
	}
	
	public override void update_language()
	{
		if((int)Config.current_user.attack_time > 0)
			time_label.text = LanguageManager.get_key("hud_attack_time");
		else if((int)Config.current_user.view_time > 0)
			time_label.text = LanguageManager.get_key("hud_view_time");
	}
	
	public void refresh()
	{
		if(Config.current_user.is_pve_user || Config.current_user.is_view_user) return;
		
		if((int)Config.current_user.attack_time > 0)
		{
			time_label.text = LanguageManager.get_key("hud_attack_time");
			time_value.text = StringHelper.seconds_to_time((int)Config.current_user.attack_time, 4);
		}
		else if((int)Config.current_user.view_time > 0)
		{
			time_label.text = LanguageManager.get_key("hud_view_time");
			time_value.text = StringHelper.seconds_to_time((int)Config.current_user.view_time, 4);
		}
	}
}
