/*
 * Camp building that adds a deploy button to the usual menu, keeps a prefab label showing alive
 * units against total capacity, and plays a military select sound. The player sees the label and a
 * camp dialog without an object; other viewers get the standard info window.
 */
using UnityEngine;
using System.Collections;

public class CampObjectBase : BuildingBase
{
	private static int _max_capacity = 12;
	private static int _per_line = 4;
	private static float _cell_size = 3.25f;

	private int _cur_capacity = 0;
	UILabel _label;

	public override bool execute_tool ()
	{
		base.execute_tool ();
		_current_menu.add_deploy_button();
		return true;
	}

	protected override void tick ()
	{
		base.tick ();
		if (_label != null)
		{
			_label.text = UnitsCapacityManager.get_total_alive_units_size() + "/" + UnitsCapacityManager.get_total_units_capacity();
		}
	}
	
	public override void show_info_window ()
	{
		if (!Config.is_player_user())
		{
			base.show_info_window();
		}
		else
		{
			Hashtable data = new Hashtable();
			data.Add("baseclass", base_class);
			data.Add("upgrade", false);
			data.Add("object", null);
			GenericBaseDialog<CampInfoDialog>.show_dialog(data);
		}
	}

	public override void on_prefab_loaded ()
	{
		base.on_prefab_loaded ();
		_label = _prefab.GetComponentInChildren<UILabel>();
		// The label is shown only to the player user but is updated every tick.
		_label.enabled = Config.is_player_user();
	}

	protected override void play_select_sound()
	{
		MonoSingleton<SoundManager>.Instance.play("select_military_building", object_transform.position);
	}
}
