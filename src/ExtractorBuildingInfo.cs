/*
 * Extends the generic building info with extractor bars. For the player's own view, a storage bar
 * shows the current output, clamped at zero, against the capacity. A per-hour production bar is
 * always added, with a green plus appended when the extractor is boosted. refresh updates only the
 * storage bar.
 */
using UnityEngine;

public class ExtractorBuildingInfo : GenericBuildingInfo
{
	private BuildingBase _object;
	private InfoProgressItem _resource_bar;
	
	public ExtractorBuildingInfo(BuildingInfoDialog dialog, Baseclass base_class) : base(dialog, base_class)
	{
	}
	
	/// <summary>
	/// The building is kept in this class's own field; the base building field stays unset because
	/// the two-argument base constructor runs.
	/// </summary>
	public ExtractorBuildingInfo(BuildingInfoDialog dialog, Baseclass base_class, BuildingBase building) : base(dialog, base_class)
	{
		_object = building;
	}
	
	public override void set_param()
	{
		base.set_param ();
							
		if (Config.is_player_user())
		{
			// Built through the two-argument constructor, _object is null, and the bar then shows
			// 0.
			int output = _object ? (int)_object.output : 0;
			
			output = output < 0 ? 0 : output;
			
			_resource_bar = dialog.setup_bar(null, LanguageManager.get_key("building_info_dialog_res_max", output), base_class.capacity, next_level_baseclass.capacity, 0, output,
				dialog.has_upgrade ? max_level_baseclass.capacity : base_class.capacity, "icon_hud_money");
		}
					
		string text = LanguageManager.get_key("building_info_dialog_res_perhour");
		
		if (_object is ExtractorBase && (_object as ExtractorBase).boosted)
		{
			// [00FF00] is NGUI color markup, so the plus sign renders green after the base rate.
			text = text + " " + base_class.output_perhour + " [00FF00]+";
		}
		
		dialog.setup_bar(null, text, base_class.output_perhour, next_level_baseclass.output_perhour, 0, max_level_baseclass.output_perhour,
			"icon_money_produce");
	}
	
	public override void refresh()
	{
		// Without a building or outside the player's view, nothing is redrawn and _resource_bar
		// stays unused.
		if (Config.is_player_user() && _object)
		{
			int output = (int)_object.output;
			
			output = output < 0 ? 0 : output;
			
			// Unlike set_param, the next-level capacity is passed as 0 when no upgrade is
			// available.
			dialog.refresh_bar(_resource_bar, LanguageManager.get_key("building_info_dialog_res_max", output), base_class.capacity, dialog.has_upgrade ? next_level_baseclass.capacity : 0, 0, output,
				dialog.has_upgrade ? max_level_baseclass.capacity : base_class.capacity, "icon_hud_money");
		}
	}
}
