/*
 * Sets the stash's level-2 data. "_produce" leads on to GallarCacheLevel3, "_require_hg_level"
 * rises to 8, and "_stage_length" rises to 43200, twelve times level 1's 3600. The table is turned
 * once into a Baseclass that base_class returns to every instance.
 */
using System.Collections;

public class GallarCacheLevel2Base : BuildingBase
{

		/// <summary>
		/// Create costs 800000 money and cancel refunds 400000, half of it; costs carry a negative
		/// sign and refunds a positive one.
		/// </summary>
		private static  Hashtable _data = new Hashtable{
		{"_id", 172},
		{"_name", "n_human_cache"},
		{"_description", "d_human_cache"},
		{"_editor_category", "buildings"},
		{"_super_class", "BuildingBase"},
		{"_is_road", false},
		{"_prefab_path", "Prefubs/Buildings/Gallar/gallar_stash"},
		{"_shop_department", "buildings"},
		{"_shop_icon", "GallarStash"},
		{"_shoppable", false},
		{"_move", true},
		{"_fake", false},
		{"_object_height", 7.0f},
		{"_armor", 1.0f},
		{"_damage", 0f},
		{"_range", 0f},
		{"_speed", 0f},
		{"_attack_rate", 0f},
		{"_attack_aoe", 0f},
		{"_agr_radius", 0f},
		{"_rotation_speed", 0f},
		{"_priority_tag", 4},
		{"_hitpoints", 1f},
		{"_scale", 1f},
		{"_sort_id", 10000},
		{"_projectile_speed", 25f},
		{"_costs", new RewardData(new Hashtable{
				{"create", new RewardAction(new RewardRoll[]{
						new RewardRoll(0, new RewardItem[]{
							new RewardItem("money",-800000,0,0) }) }) } 		,
				{"cancel", new RewardAction(new RewardRoll[]{
						new RewardRoll(0, new RewardItem[]{
							new RewardItem("money",400000,0,0) }) }) } 		
		})},
		{"_item_category", "buildings"},
		{"_primary_damage_multiplier", 1.0f},
		{"_tag", "stash"},
		{"_race", "human"},
		{"_width", 2},
		{"_height", 2},
		{"_preview_scale", 1.0f},
		{"_produce", "GallarCacheLevel3"},
		{"_level", 2},
		{"_stage_length", 43200},
		{"_require_hg_level", 8},
		{"_item_name", "GallarCacheLevel2"}
	};
	/// <summary>
	/// Built from the already initialized _data, since static fields initialize in declaration
	/// order.
	/// </summary>
	public static Baseclass _base_class = new Baseclass( typeof(GallarCacheLevel2), _data);
	
		public 		override Baseclass 		base_class { get{ return _base_class; } }
};
