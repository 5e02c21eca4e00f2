/*
 * Adds a clan hall row to the building info, labelled with the hall building's current output and
 * scaled by capacity.
 */
using UnityEngine;

public class ClanHallBuildingInfo : GenericBuildingInfo
{
	private BuildingBase _object;
	
	public ClanHallBuildingInfo(BuildingInfoDialog dialog, Baseclass base_class)
	: base (dialog, base_class)
	{
	}
	
	public ClanHallBuildingInfo(BuildingInfoDialog dialog, Baseclass base_class, BuildingBase building)
	: base (dialog, base_class)
	{
		_object = building;
	}

	public override void set_param()
	{
		base.set_param();

		Debug.Log(base_class.capacity);
		// Without a building, as with the two-argument constructor, the label shows 0.
		dialog.setup_bar(null, LanguageManager.get_key("building_info_dialog_hall_upgrade", _object ? (int)_object.output : 0),					 							
							base_class.capacity, 		next_level_baseclass.capacity, 0f, 		max_level_baseclass.capacity,
							"Troops_capacity");
	}
}
