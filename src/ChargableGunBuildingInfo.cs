/*
 * Adds charge rows to a gun building's info. set_param builds a charges bar and a charge cost bar,
 * and refresh later redraws only the charges bar from the building's current output.
 */
using UnityEngine;

public class ChargableGunBuildingInfo : GunBuildingInfo
{
	protected InfoProgressItem	charges_bar;
	protected bool				upgrade;
	
	public ChargableGunBuildingInfo(BuildingInfoDialog dialog, Baseclass base_class, BuildingBase building)
	: base (dialog, base_class)
	{
		this.building	= building;
	}
	
	public override void set_param()
	{
		base.set_param();
		
		// Charges come from the building's output, clamped to at least 0, and are 0 when there is
		// no building.
		int charges = Mathf.Max(0, building ? (int)building.output : 0);
		
		// With an upgrade, the bar also shows the next level's capacity; without one, that slot is
		// 0.
		if (dialog.has_upgrade)
			charges_bar = dialog.setup_bar(null, LanguageManager.get_key("building_info_dialog_charges_number", charges),
				base_class.capacity, next_level_baseclass.capacity, 0f, charges, max_level_baseclass.capacity, "icon_charges");
		else
			charges_bar = dialog.setup_bar(null, LanguageManager.get_key("building_info_dialog_charges_number", charges), base_class.capacity, 0, 0, charges, base_class.capacity, "icon_charges");
	
		if (dialog.has_upgrade)
		{
			// The money entry of the charge drop is negated, so a value of "-50" shows as 50.
			float now	= -float.Parse(Config.reward_manager.get_drop("charge", base_class.costs)["money"].ToString());
			float next	= -float.Parse(Config.reward_manager.get_drop("charge", next_level_baseclass.costs)["money"].ToString());
			float max	= -float.Parse(Config.reward_manager.get_drop("charge", max_level_baseclass.costs)["money"].ToString());

			dialog.setup_bar(null, LanguageManager.get_key("building_info_dialog_charge_cost"), now, next, 0, max, "icon_hud_money");
		}
		else
		{
			float now	= -float.Parse(Config.reward_manager.get_drop("charge", base_class.costs)["money"].ToString());
			float max	= -float.Parse(Config.reward_manager.get_drop("charge", max_level_baseclass.costs)["money"].ToString());
			
			dialog.setup_bar(null, LanguageManager.get_key("building_info_dialog_charge_cost"), now, 0, 0, max,"icon_hud_money");
		}
	}

	/// <summary>
	/// Only the player's own building with an instance is refreshed; the cost bar is not updated.
	/// </summary>
	public override void refresh()
	{
		if (Config.is_player_user() && building)
		{
			int charges = Mathf.Max(0, building.output);

			if (dialog.has_upgrade)
				dialog.refresh_bar(charges_bar, LanguageManager.get_key("building_info_dialog_charges_number", charges),
					base_class.capacity, next_level_baseclass.capacity, 0, charges, max_level_baseclass.capacity, "icon_charges");
			else
				dialog.refresh_bar(charges_bar, LanguageManager.get_key("building_info_dialog_charges_number", charges), base_class.capacity, 0, 0, charges, base_class.capacity, "icon_charges");
		}
	}
}
