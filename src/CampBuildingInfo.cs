/*
 * Camp info panel: after the base parameters it adds two bars, army capacity and defender
 * capacity, each showing the current total and the gain from the next level.
 */
using UnityEngine;

public class CampBuildingInfo : GenericBuildingInfo {

	public CampBuildingInfo(BuildingInfoDialog dialog, Baseclass base_class) : base(dialog, base_class)
	{
		
	}

	public override void set_param()
	{
		base.set_param();
		int curr, new_value, max;
		
		curr = UnitsCapacityManager.get_total_alive_units_size();
		new_value = UnitsCapacityManager.get_total_units_capacity();
		// Gain is the next level's capacity minus this level's; e.g. a total of 100 with capacity
		// 40 going to 50 draws a bar from 100 to 110, with alive units as the count.
		max = next_level_baseclass.capacity - base_class.capacity;
		dialog.setup_bar(null, LanguageManager.get_key("building_info_dialog_army", curr), new_value, new_value + max, 0, curr, new_value + max, "icon_troops_capacity");
		
		curr = DefenceUnitsManager.total_size;
		new_value = UnitsCapacityManager.get_total_units_protectors_capacity();
		// Same calculation for defenders, using the "_protectors_capacity" parameter of both
		// levels.
		max = next_level_baseclass.get_param<int>("_protectors_capacity") - base_class.get_param<int>("_protectors_capacity");
		dialog.setup_bar(null, LanguageManager.get_key("building_info_dialog_army_defence", curr), new_value, new_value + max, 0, curr, new_value + max, "icon_defender");
	}
}
