/*
 * Describes the stash as a buildsite at level 0, sold in the "resource" department. It is the only
 * stash entry with "_shoppable" set to true. Its "_produce" names GallarCache, and its table feeds
 * a Baseclass that base_class returns for every instance.
 */
using System.Collections;

public class GallarCacheBuildsiteBase : BuildingBase
{

		/// <summary>
		/// The "create" action pairs -500000 money with 25 exp, and "cancel" gives back 250000,
		/// half the money paid. A repeated key in this initializer would make Hashtable.Add throw
		/// while the type initializes.
		/// </summary>
		private static  Hashtable _data = new Hashtable{
		{"_id", 170},
		{"_name", "n_human_cache"},
		{"_description", "d_human_cache"},
		{"_editor_category", "buildings"},
		{"_super_class", "BuildingBase"},
		{"_is_road", false},
		{"_prefab_path", "Prefubs/Buildings/Gallar/gallar_stash"},
		{"_shop_department", "resource"},
		{"_shop_icon", "GallarStash"},
		{"_shoppable", true},
		{"_move", true},
		{"_fake", false},
		{"_object_height", 6.0f},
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
							new RewardItem("money",-500000,0,0),
							new RewardItem("exp",25,0,0) }) }) } 		,
				{"cancel", new RewardAction(new RewardRoll[]{
						new RewardRoll(0, new RewardItem[]{
							new RewardItem("money",250000,0,0) }) }) } 		
		})},
		{"_item_category", "buildings"},
		{"_primary_damage_multiplier", 1.0f},
		{"_tag", "stash"},
		{"_race", "gallar"},
		{"_width", 2},
		{"_height", 2},
		{"_preview_scale", 1.0f},
		{"_level", 0},
		{"_produce", "GallarCache"},
		{"_item_name", "GallarCacheBuildsite"}
	};
	/// <summary>
	/// Relies on _data being set first, which its earlier position guarantees.
	/// </summary>
	public static Baseclass _base_class = new Baseclass( typeof(GallarCacheBuildsite), _data);
	
		public 		override Baseclass 		base_class { get{ return _base_class; } }
};
