/*
 * Defines the camp at level 1, which derives from GallarCampControlerBase rather than BuildingBase
 * and has "_capacity" 20 and 400 hitpoints. "_produce" leads on to GallarCampLevel2, and the table
 * feeds a Baseclass returned by base_class.
 */
using System.Collections;

public class GallarCampBase : GallarCampControlerBase
{

		/// <summary>
		/// Costs hold only "cancel", which returns 350 money, half the 700 paid at the buildsite.
		/// "_priority_tag" is 0 here but 4 on the buildsite.
		/// </summary>
		private static  Hashtable _data = new Hashtable{
		{"_id", 220},
		{"_name", "n_gallar_camp"},
		{"_description", "d_gallar_camp"},
		{"_editor_category", "buildings"},
		{"_super_class", "GallarCampControlerBase"},
		{"_is_road", false},
		{"_prefab_path", "Prefubs/Buildings/Gallar/gallar_camp"},
		{"_shop_department", "buildings"},
		{"_shop_icon", "GallarCamp"},
		{"_shoppable", false},
		{"_move", true},
		{"_fake", false},
		{"_object_height", 14.0f},
		{"_armor", 1.0f},
		{"_damage", 0f},
		{"_range", 0f},
		{"_speed", 0f},
		{"_attack_rate", 0f},
		{"_attack_aoe", 0f},
		{"_agr_radius", 0f},
		{"_rotation_speed", 0f},
		{"_priority_tag", 0},
		{"_hitpoints", 400f},
		{"_scale", 1f},
		{"_sort_id", 10000},
		{"_projectile_speed", 25f},
		{"_costs", new RewardData(new Hashtable{
				{"cancel", new RewardAction(new RewardRoll[]{
						new RewardRoll(0, new RewardItem[]{
							new RewardItem("money",350,0,0) }) }) } 		
		})},
		{"_item_category", "buildings"},
		{"_primary_damage_multiplier", 1.0f},
		{"_tag", "camp"},
		{"_race", "human"},
		{"_width", 5},
		{"_height", 5},
		{"_preview_scale", 0.5f},
		{"_produce", "GallarCampLevel2"},
		{"_capacity", 20},
		{"_stage_length", 240},
		{"_level", 1},
		{"_item_name", "GallarCamp"}
	};
	/// <summary>
	/// Static initializers run in text order, so _data is ready when this runs.
	/// </summary>
	public static Baseclass _base_class = new Baseclass( typeof(GallarCamp), _data);
	
		public 		override Baseclass 		base_class { get{ return _base_class; } }
};
