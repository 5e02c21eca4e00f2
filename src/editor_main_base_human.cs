/*
 * Describes two upgrade chains of human buildings, barracks levels 4 to 7 and an explosive trap at
 * levels 1 to 5, as static attribute tables. Each class builds one string-keyed Hashtable of
 * settings and costs. It passes that table, with the Type of a matching concrete class, to a
 * Baseclass constructor and exposes the result through the overridden base_class property. Levels
 * are linked only by strings: each table's _produce value equals the next level's _item_name, and
 * the last level of each chain has no _produce key.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// Settings for barracks level 4, the first barracks table shown. Its _produce entry names the
/// level 5 table by the string "HumanBarraksLevel5".
/// </summary>
public class HumanBarraksLevel4Base:HumanBarrakControllerBase
{
	/// <summary>
	/// The collection initializer calls Hashtable.Add for each pair, so a duplicate key throws
	/// during type initialization and surfaces as a TypeInitializationException on first use of the
	/// class. Keys are plain strings, so a misspelt key is not a compile error, and a Hashtable
	/// indexer lookup of an absent key returns null. The _costs entry holds three actions: "create"
	/// with -7500 money, "cancel" with +3750 money and "boost" with -10 gold.
	/// </summary>
	static Hashtable _data = new Hashtable
	{
		{"_id", 112},
		{"_name", "n_human_barraks"},
		{"_description", "d_human_barraks"},
		{"_editor_category", "buildings"},
		{"_super_class", "HumanBarrakControllerBase"},
		{"_is_road", false},
		{"_prefab_path", "Prefubs/Buildings/Human/human_barrak"},
		{"_shop_department", "buildings"},
		{"_shop_icon", "{0}/images/icons/HumanBarraks.png"},
		{"_shoppable", false},
		{"_move", true},
		{"_fake", false},
		{"_object_height", 7f},
		{"_armor", 1f},
		{"_damage", 0f},
		{"_range", 0f},
		{"_speed", 0f},
		{"_attack_rate", 0f},
		{"_attack_aoe", 0f},
		{"_agr_radius", 0f},
		{"_rotation_speed", 0f},
		{"_priority_tag", 4},
		{"_hitpoints", 290f},
		{"_scale", 1f},
		{"_sort_id", 10000},
		{"_projectile_speed", 25f},
		{"_costs", new RewardData(new Hashtable
			{
				{"create", new RewardAction(new RewardRoll[]
						{new RewardRoll(0,
								new RewardItem[]
								{new RewardItem("money", -7500, 0, 0)})})},
				{"cancel", new RewardAction(new RewardRoll[]
						{new RewardRoll(0,
								new RewardItem[]
								{new RewardItem("money", 3750, 0, 0)})})},
				{"boost", new RewardAction(new RewardRoll[]
						{new RewardRoll(0,
								new RewardItem[]
								{new RewardItem("gold", -10, 0, 0)})})}})
		},
		{"_item_category", "buildings"},
		{"_primary_damage_multiplier", 1f},
		{"_tag", "barraks"},
		{"_race", "human"},
		{"_width", 4},
		{"_height", 4},
		{"_produce", "HumanBarraksLevel5"},
		{"_capacity", 40},
		{"_units_produce", new string[]{"HumanShoker", "HumanSniper", "HumanThief", "HumanBomber"}},
		{"_stage_length", 14400},
		{"_preview_scale", 0.8f},
		{"_level", 4},
		{"_require_hg_level", 2},
		{"_item_name", "HumanBarraksLevel4"},
	};
	

	/// <summary>
	/// C# runs static field initializers in textual order, so _data is already built when this line
	/// runs; moving this field above _data would pass null to the constructor. The Type argument
	/// names the concrete HumanBarraksLevel4 class, not this Base class, and matches the _item_name
	/// entry.
	/// </summary>
	public static Baseclass _base_class = new Baseclass( typeof(HumanBarraksLevel4), _data);
	
	/// <summary>
	/// Returns the static field rather than building a new object, so every instance of the class
	/// gets the same Baseclass object.
	/// </summary>
	public override Baseclass base_class
	{
		get { return _base_class;}
	}
}

/// <summary>
/// Barracks level 5 differs from level 4 in five ways: hitpoints are 310 against 290, create cost
/// is 20000 against 7500, capacity is 45 against 40, HumanChemist is added as a fifth producible
/// unit, and _require_hg_level is 3 against 2.
/// </summary>
public class HumanBarraksLevel5Base:HumanBarrakControllerBase
{
	/// <summary>
	/// The _units_produce array is allocated once, inside this class's static table. _stage_length
	/// grows from 14400 at level 4 to 36000 here.
	/// </summary>
	static Hashtable _data = new Hashtable
	{
		{"_id", 113},
		{"_name", "n_human_barraks"},
		{"_description", "d_human_barraks"},
		{"_editor_category", "buildings"},
		{"_super_class", "HumanBarrakControllerBase"},
		{"_is_road", false},
		{"_prefab_path", "Prefubs/Buildings/Human/human_barrak"},
		{"_shop_department", "buildings"},
		{"_shop_icon", "{0}/images/icons/HumanBarraks.png"},
		{"_shoppable", false},
		{"_move", true},
		{"_fake", false},
		{"_object_height", 7f},
		{"_armor", 1f},
		{"_damage", 0f},
		{"_range", 0f},
		{"_speed", 0f},
		{"_attack_rate", 0f},
		{"_attack_aoe", 0f},
		{"_agr_radius", 0f},
		{"_rotation_speed", 0f},
		{"_priority_tag", 4},
		{"_hitpoints", 310f},
		{"_scale", 1f},
		{"_sort_id", 10000},
		{"_projectile_speed", 25f},
		{"_costs", new RewardData(new Hashtable
			{
				{"create", new RewardAction(new RewardRoll[]
						{new RewardRoll(0,
								new RewardItem[]
								{new RewardItem("money", -20000, 0, 0)})})},
				{"cancel", new RewardAction(new RewardRoll[]
						{new RewardRoll(0,
								new RewardItem[]
								{new RewardItem("money", 10000, 0, 0)})})},
				{"boost", new RewardAction(new RewardRoll[]
						{new RewardRoll(0,
								new RewardItem[]
								{new RewardItem("gold", -10, 0, 0)})})}})
		},
		{"_item_category", "buildings"},
		{"_primary_damage_multiplier", 1f},
		{"_tag", "barraks"},
		{"_race", "human"},
		{"_width", 4},
		{"_height", 4},
		{"_produce", "HumanBarraksLevel6"},
		{"_capacity", 45},
		{"_units_produce", new string[]{"HumanShoker", "HumanSniper", "HumanThief", "HumanBomber", "HumanChemist"}},
		{"_stage_length", 36000},
		{"_preview_scale", 0.8f},
		{"_level", 5},
		{"_require_hg_level", 3},
		{"_item_name", "HumanBarraksLevel5"},
	};
	

	/// <summary>
	/// Follows the level 4 pattern: the Type is HumanBarraksLevel5, and the field order guarantees
	/// _data is built before this line runs.
	/// </summary>
	public static Baseclass _base_class = new Baseclass( typeof(HumanBarraksLevel5), _data);
	
	public override Baseclass base_class
	{
		get { return _base_class;}
	}
}

/// <summary>
/// Barracks level 6 has 320 hitpoints and capacity 50. It adds HumanHealer as a sixth unit and
/// requires _require_hg_level 4.
/// </summary>
public class HumanBarraksLevel6Base:HumanBarrakControllerBase
{
	/// <summary>
	/// Boost stays at -10 gold across all four barracks levels shown. Create money rises through
	/// 7500, 20000, 80000 and 240000 from level 4 to 7, and cancel here returns 40000 of the 80000
	/// create cost. _produce "HumanBarraksLevel7" links to the last barracks table.
	/// </summary>
	static Hashtable _data = new Hashtable
	{
		{"_id", 114},
		{"_name", "n_human_barraks"},
		{"_description", "d_human_barraks"},
		{"_editor_category", "buildings"},
		{"_super_class", "HumanBarrakControllerBase"},
		{"_is_road", false},
		{"_prefab_path", "Prefubs/Buildings/Human/human_barrak"},
		{"_shop_department", "buildings"},
		{"_shop_icon", "{0}/images/icons/HumanBarraks.png"},
		{"_shoppable", false},
		{"_move", true},
		{"_fake", false},
		{"_object_height", 7f},
		{"_armor", 1f},
		{"_damage", 0f},
		{"_range", 0f},
		{"_speed", 0f},
		{"_attack_rate", 0f},
		{"_attack_aoe", 0f},
		{"_agr_radius", 0f},
		{"_rotation_speed", 0f},
		{"_priority_tag", 4},
		{"_hitpoints", 320f},
		{"_scale", 1f},
		{"_sort_id", 10000},
		{"_projectile_speed", 25f},
		{"_costs", new RewardData(new Hashtable
			{
				{"create", new RewardAction(new RewardRoll[]
						{new RewardRoll(0,
								new RewardItem[]
								{new RewardItem("money", -80000, 0, 0)})})},
				{"cancel", new RewardAction(new RewardRoll[]
						{new RewardRoll(0,
								new RewardItem[]
								{new RewardItem("money", 40000, 0, 0)})})},
				{"boost", new RewardAction(new RewardRoll[]
						{new RewardRoll(0,
								new RewardItem[]
								{new RewardItem("gold", -10, 0, 0)})})}})
		},
		{"_item_category", "buildings"},
		{"_primary_damage_multiplier", 1f},
		{"_tag", "barraks"},
		{"_race", "human"},
		{"_width", 4},
		{"_height", 4},
		{"_produce", "HumanBarraksLevel7"},
		{"_capacity", 50},
		{"_units_produce", new string[]{"HumanShoker", "HumanSniper", "HumanThief", "HumanBomber", "HumanChemist", "HumanHealer"}},
		{"_stage_length", 57600},
		{"_preview_scale", 0.8f},
		{"_level", 6},
		{"_require_hg_level", 4},
		{"_item_name", "HumanBarraksLevel6"},
	};
	

	/// <summary>
	/// Registers HumanBarraksLevel6 as the concrete Type for this table.
	/// </summary>
	public static Baseclass _base_class = new Baseclass( typeof(HumanBarraksLevel6), _data);
	
	public override Baseclass base_class
	{
		get { return _base_class;}
	}
}

/// <summary>
/// Barracks level 7 ends the barracks chain: unlike levels 4 to 6, its table has no _produce key,
/// so a Hashtable indexer lookup of that key on this table yields null.
/// </summary>
public class HumanBarraksLevel7Base:HumanBarrakControllerBase
{
	/// <summary>
	/// Holds the highest barracks values shown: 340 hitpoints, capacity 55, and seven producible
	/// units ending with HumanAssassin. It also has _stage_length 86400 and _require_hg_level 5.
	/// Create costs 240000 money and cancel returns 120000.
	/// </summary>
	static Hashtable _data = new Hashtable
	{
		{"_id", 115},
		{"_name", "n_human_barraks"},
		{"_description", "d_human_barraks"},
		{"_editor_category", "buildings"},
		{"_super_class", "HumanBarrakControllerBase"},
		{"_is_road", false},
		{"_prefab_path", "Prefubs/Buildings/Human/human_barrak"},
		{"_shop_department", "buildings"},
		{"_shop_icon", "{0}/images/icons/HumanBarraks.png"},
		{"_shoppable", false},
		{"_move", true},
		{"_fake", false},
		{"_object_height", 7f},
		{"_armor", 1f},
		{"_damage", 0f},
		{"_range", 0f},
		{"_speed", 0f},
		{"_attack_rate", 0f},
		{"_attack_aoe", 0f},
		{"_agr_radius", 0f},
		{"_rotation_speed", 0f},
		{"_priority_tag", 4},
		{"_hitpoints", 340f},
		{"_scale", 1f},
		{"_sort_id", 10000},
		{"_projectile_speed", 25f},
		{"_costs", new RewardData(new Hashtable
			{
				{"create", new RewardAction(new RewardRoll[]
						{new RewardRoll(0,
								new RewardItem[]
								{new RewardItem("money", -240000, 0, 0)})})},
				{"cancel", new RewardAction(new RewardRoll[]
						{new RewardRoll(0,
								new RewardItem[]
								{new RewardItem("money", 120000, 0, 0)})})},
				{"boost", new RewardAction(new RewardRoll[]
						{new RewardRoll(0,
								new RewardItem[]
								{new RewardItem("gold", -10, 0, 0)})})}})
		},
		{"_item_category", "buildings"},
		{"_primary_damage_multiplier", 1f},
		{"_tag", "barraks"},
		{"_race", "human"},
		{"_width", 4},
		{"_height", 4},
		{"_capacity", 55},
		{"_units_produce", new string[]{"HumanShoker", "HumanSniper", "HumanThief", "HumanBomber", "HumanChemist", "HumanHealer", "HumanAssassin"}},
		{"_stage_length", 86400},
		{"_preview_scale", 0.8f},
		{"_level", 7},
		{"_require_hg_level", 5},
		{"_item_name", "HumanBarraksLevel7"},
	};
	

	/// <summary>
	/// Registers HumanBarraksLevel7; the static field order keeps _data built first, as in the
	/// other classes.
	/// </summary>
	public static Baseclass _base_class = new Baseclass( typeof(HumanBarraksLevel7), _data);
	
	public override Baseclass base_class
	{
		get { return _base_class;}
	}
}

/// <summary>
/// Level 1 of the explosive trap chain, built on HumanBlowTrapControllerBase. Of the nine tables
/// here it is the only one with _shoppable true, and each later trap level is named by the previous
/// level's _produce.
/// </summary>
public class HumanBlowTrapBase:HumanBlowTrapControllerBase
{
	/// <summary>
	/// Unlike the barracks, this _costs table has "create" and "charge" actions and, at this level
	/// only, no "cancel" entry: create is -1200 money and charge -400. _chargable is true, and
	/// _stage_length is 0, the only zero stage length in the file. The footprint is 1 by 1, against
	/// 4 by 4 for the barracks, with _damage 100, _range 7 and _attack_aoe 17.
	/// </summary>
	static Hashtable _data = new Hashtable
	{
		{"_id", 324},
		{"_name", "n_human_trap_explosive"},
		{"_description", "d_human_trap_explosive"},
		{"_editor_category", "buildings"},
		{"_super_class", "HumanBlowTrapControllerBase"},
		{"_is_road", false},
		{"_prefab_path", "Prefubs/Buildings/Human/bomb/1"},
		{"_shop_department", "defence"},
		{"_shop_icon", "{0}/images/icons/HumanBlowTrap.png"},
		{"_shoppable", true},
		{"_move", true},
		{"_fake", true},
		{"_object_height", 5.5f},
		{"_armor", 1f},
		{"_damage", 100f},
		{"_range", 7f},
		{"_speed", 0f},
		{"_attack_rate", 1f},
		{"_attack_aoe", 17f},
		{"_agr_radius", 0f},
		{"_rotation_speed", 0f},
		{"_priority_tag", 1},
		{"_hitpoints", 800f},
		{"_scale", 1f},
		{"_sort_id", 8},
		{"_projectile_speed", 0f},
		{"_costs", new RewardData(new Hashtable
			{
				{"create", new RewardAction(new RewardRoll[]
						{new RewardRoll(0,
								new RewardItem[]
								{new RewardItem("money", -1200, 0, 0)})})},
				{"charge", new RewardAction(new RewardRoll[]
						{new RewardRoll(0,
								new RewardItem[]
								{new RewardItem("money", -400, 0, 0)})})}})
		},
		{"_item_category", "buildings"},
		{"_primary_damage_multiplier", 1f},
		{"_tag", "trap1"},
		{"_race", "human"},
		{"_width", 1},
		{"_height", 1},
		{"_require_hg_level", 3},
		{"_preview_scale", 3f},
		{"_chargable", true},
		{"_level", 1},
		{"_stage_length", 0},
		{"_capacity", 1},
		{"_produce", "HumanBlowTrapLevel2"},
		{"_priorities", new int[]{-1}},
		{"_item_name", "HumanBlowTrap"},
	};
	

	/// <summary>
	/// The Type argument is HumanBlowTrap, matching _item_name "HumanBlowTrap" with no level
	/// suffix, while later levels carry "LevelN" in both places.
	/// </summary>
	public static Baseclass _base_class = new Baseclass( typeof(HumanBlowTrap), _data);
	
	/// <summary>
	/// As with the barracks, one static Baseclass exists per trap level and every instance returns
	/// it.
	/// </summary>
	public override Baseclass base_class
	{
		get { return _base_class;}
	}
}

/// <summary>
/// At trap level 2, damage rises from 100 to 150. Hitpoints 800, range 7 and aoe 17 stay the same
/// at every trap level shown, and _require_hg_level becomes 5.
/// </summary>
public class HumanBlowTrapLevel2Base:HumanBlowTrapControllerBase
{
	/// <summary>
	/// From this level on, costs include "cancel": create is -10000, cancel +5000 and charge -2000
	/// money. _stage_length becomes 43200, where level 1 had 0.
	/// </summary>
	static Hashtable _data = new Hashtable
	{
		{"_id", 325},
		{"_name", "n_human_trap_explosive"},
		{"_description", "d_human_trap_explosive"},
		{"_editor_category", "buildings"},
		{"_super_class", "HumanBlowTrapControllerBase"},
		{"_is_road", false},
		{"_prefab_path", "Prefubs/Buildings/Human/bomb/1"},
		{"_shop_department", "defence"},
		{"_shop_icon", "{0}/images/icons/HumanBlowTrap.png"},
		{"_shoppable", false},
		{"_move", true},
		{"_fake", true},
		{"_object_height", 5.5f},
		{"_armor", 1f},
		{"_damage", 150f},
		{"_range", 7f},
		{"_speed", 0f},
		{"_attack_rate", 1f},
		{"_attack_aoe", 17f},
		{"_agr_radius", 0f},
		{"_rotation_speed", 0f},
		{"_priority_tag", 1},
		{"_hitpoints", 800f},
		{"_scale", 1f},
		{"_sort_id", 8},
		{"_projectile_speed", 0f},
		{"_costs", new RewardData(new Hashtable
			{
				{"create", new RewardAction(new RewardRoll[]
						{new RewardRoll(0,
								new RewardItem[]
								{new RewardItem("money", -10000, 0, 0)})})},
				{"cancel", new RewardAction(new RewardRoll[]
						{new RewardRoll(0,
								new RewardItem[]
								{new RewardItem("money", 5000, 0, 0)})})},
				{"charge", new RewardAction(new RewardRoll[]
						{new RewardRoll(0,
								new RewardItem[]
								{new RewardItem("money", -2000, 0, 0)})})}})
		},
		{"_item_category", "buildings"},
		{"_primary_damage_multiplier", 1f},
		{"_tag", "trap1"},
		{"_race", "human"},
		{"_width", 1},
		{"_height", 1},
		{"_require_hg_level", 5},
		{"_preview_scale", 3f},
		{"_chargable", true},
		{"_level", 2},
		{"_stage_length", 43200},
		{"_capacity", 1},
		{"_produce", "HumanBlowTrapLevel3"},
		{"_priorities", new int[]{-1}},
		{"_item_name", "HumanBlowTrapLevel2"},
	};
	

	/// <summary>
	/// Registers HumanBlowTrapLevel2 as the concrete Type for this table.
	/// </summary>
	public static Baseclass _base_class = new Baseclass( typeof(HumanBlowTrapLevel2), _data);
	
	public override Baseclass base_class
	{
		get { return _base_class;}
	}
}

/// <summary>
/// Trap level 3 has damage 200, _require_hg_level 6 and _stage_length 86400. It links onward to
/// "HumanBlowTrapLevel4".
/// </summary>
public class HumanBlowTrapLevel3Base:HumanBlowTrapControllerBase
{
	/// <summary>
	/// Create costs 75000 money, cancel returns 35000 and charge is 15000. _priorities stays the
	/// one-element array {-1} at every trap level, with a separate array in each class's table.
	/// </summary>
	static Hashtable _data = new Hashtable
	{
		{"_id", 326},
		{"_name", "n_human_trap_explosive"},
		{"_description", "d_human_trap_explosive"},
		{"_editor_category", "buildings"},
		{"_super_class", "HumanBlowTrapControllerBase"},
		{"_is_road", false},
		{"_prefab_path", "Prefubs/Buildings/Human/bomb/1"},
		{"_shop_department", "defence"},
		{"_shop_icon", "{0}/images/icons/HumanBlowTrap.png"},
		{"_shoppable", false},
		{"_move", true},
		{"_fake", true},
		{"_object_height", 5.5f},
		{"_armor", 1f},
		{"_damage", 200f},
		{"_range", 7f},
		{"_speed", 0f},
		{"_attack_rate", 1f},
		{"_attack_aoe", 17f},
		{"_agr_radius", 0f},
		{"_rotation_speed", 0f},
		{"_priority_tag", 1},
		{"_hitpoints", 800f},
		{"_scale", 1f},
		{"_sort_id", 8},
		{"_projectile_speed", 0f},
		{"_costs", new RewardData(new Hashtable
			{
				{"create", new RewardAction(new RewardRoll[]
						{new RewardRoll(0,
								new RewardItem[]
								{new RewardItem("money", -75000, 0, 0)})})},
				{"cancel", new RewardAction(new RewardRoll[]
						{new RewardRoll(0,
								new RewardItem[]
								{new RewardItem("money", 35000, 0, 0)})})},
				{"charge", new RewardAction(new RewardRoll[]
						{new RewardRoll(0,
								new RewardItem[]
								{new RewardItem("money", -15000, 0, 0)})})}})
		},
		{"_item_category", "buildings"},
		{"_primary_damage_multiplier", 1f},
		{"_tag", "trap1"},
		{"_race", "human"},
		{"_width", 1},
		{"_height", 1},
		{"_require_hg_level", 6},
		{"_preview_scale", 3f},
		{"_chargable", true},
		{"_level", 3},
		{"_stage_length", 86400},
		{"_capacity", 1},
		{"_produce", "HumanBlowTrapLevel4"},
		{"_priorities", new int[]{-1}},
		{"_item_name", "HumanBlowTrapLevel3"},
	};
	

	/// <summary>
	/// Registers HumanBlowTrapLevel3; this Type and the _item_name string must name the same class.
	/// </summary>
	public static Baseclass _base_class = new Baseclass( typeof(HumanBlowTrapLevel3), _data);
	
	public override Baseclass base_class
	{
		get { return _base_class;}
	}
}

/// <summary>
/// Trap level 4 has damage 225, _require_hg_level 8 and _stage_length 259200.
/// </summary>
public class HumanBlowTrapLevel4Base:HumanBlowTrapControllerBase
{
	/// <summary>
	/// Create is -750000 money, cancel +350000 and charge -17500. All five trap levels share the
	/// prefab path Prefubs/Buildings/Human/bomb/1, just as all four barracks levels share theirs.
	/// </summary>
	static Hashtable _data = new Hashtable
	{
		{"_id", 327},
		{"_name", "n_human_trap_explosive"},
		{"_description", "d_human_trap_explosive"},
		{"_editor_category", "buildings"},
		{"_super_class", "HumanBlowTrapControllerBase"},
		{"_is_road", false},
		{"_prefab_path", "Prefubs/Buildings/Human/bomb/1"},
		{"_shop_department", "defence"},
		{"_shop_icon", "{0}/images/icons/HumanBlowTrap.png"},
		{"_shoppable", false},
		{"_move", true},
		{"_fake", true},
		{"_object_height", 5.5f},
		{"_armor", 1f},
		{"_damage", 225f},
		{"_range", 7f},
		{"_speed", 0f},
		{"_attack_rate", 1f},
		{"_attack_aoe", 17f},
		{"_agr_radius", 0f},
		{"_rotation_speed", 0f},
		{"_priority_tag", 1},
		{"_hitpoints", 800f},
		{"_scale", 1f},
		{"_sort_id", 8},
		{"_projectile_speed", 0f},
		{"_costs", new RewardData(new Hashtable
			{
				{"create", new RewardAction(new RewardRoll[]
						{new RewardRoll(0,
								new RewardItem[]
								{new RewardItem("money", -750000, 0, 0)})})},
				{"cancel", new RewardAction(new RewardRoll[]
						{new RewardRoll(0,
								new RewardItem[]
								{new RewardItem("money", 350000, 0, 0)})})},
				{"charge", new RewardAction(new RewardRoll[]
						{new RewardRoll(0,
								new RewardItem[]
								{new RewardItem("money", -17500, 0, 0)})})}})
		},
		{"_item_category", "buildings"},
		{"_primary_damage_multiplier", 1f},
		{"_tag", "trap1"},
		{"_race", "human"},
		{"_width", 1},
		{"_height", 1},
		{"_require_hg_level", 8},
		{"_preview_scale", 3f},
		{"_chargable", true},
		{"_level", 4},
		{"_stage_length", 259200},
		{"_capacity", 1},
		{"_produce", "HumanBlowTrapLevel5"},
		{"_priorities", new int[]{-1}},
		{"_item_name", "HumanBlowTrapLevel4"},
	};
	

	/// <summary>
	/// Registers HumanBlowTrapLevel4 as the concrete Type for this table.
	/// </summary>
	public static Baseclass _base_class = new Baseclass( typeof(HumanBlowTrapLevel4), _data);
	
	public override Baseclass base_class
	{
		get { return _base_class;}
	}
}

/// <summary>
/// Trap level 5 ends the trap chain: like barracks level 7, it has no _produce key. It has damage
/// 250, _require_hg_level 10 and _stage_length 432000.
/// </summary>
public class HumanBlowTrapLevel5Base:HumanBlowTrapControllerBase
{
	/// <summary>
	/// Create is -2500000 money, cancel +1250000 and charge -20000. _id 328 ends the run 324 to 328
	/// for the trap levels, as 112 to 115 covers the barracks.
	/// </summary>
	static Hashtable _data = new Hashtable
	{
		{"_id", 328},
		{"_name", "n_human_trap_explosive"},
		{"_description", "d_human_trap_explosive"},
		{"_editor_category", "buildings"},
		{"_super_class", "HumanBlowTrapControllerBase"},
		{"_is_road", false},
		{"_prefab_path", "Prefubs/Buildings/Human/bomb/1"},
		{"_shop_department", "defence"},
		{"_shop_icon", "{0}/images/icons/HumanBlowTrap.png"},
		{"_shoppable", false},
		{"_move", true},
		{"_fake", true},
		{"_object_height", 5.5f},
		{"_armor", 1f},
		{"_damage", 250f},
		{"_range", 7f},
		{"_speed", 0f},
		{"_attack_rate", 1f},
		{"_attack_aoe", 17f},
		{"_agr_radius", 0f},
		{"_rotation_speed", 0f},
		{"_priority_tag", 1},
		{"_hitpoints", 800f},
		{"_scale", 1f},
		{"_sort_id", 8},
		{"_projectile_speed", 0f},
		{"_costs", new RewardData(new Hashtable
			{
				{"create", new RewardAction(new RewardRoll[]
						{new RewardRoll(0,
								new RewardItem[]
								{new RewardItem("money", -2500000, 0, 0)})})},
				{"cancel", new RewardAction(new RewardRoll[]
						{new RewardRoll(0,
								new RewardItem[]
								{new RewardItem("money", 1250000, 0, 0)})})},
				{"charge", new RewardAction(new RewardRoll[]
						{new RewardRoll(0,
								new RewardItem[]
								{new RewardItem("money", -20000, 0, 0)})})}})
		},
		{"_item_category", "buildings"},
		{"_primary_damage_multiplier", 1f},
		{"_tag", "trap1"},
		{"_race", "human"},
		{"_width", 1},
		{"_height", 1},
		{"_require_hg_level", 10},
		{"_preview_scale", 3f},
		{"_chargable", true},
		{"_level", 5},
		{"_stage_length", 432000},
		{"_capacity", 1},
		{"_priorities", new int[]{-1}},
		{"_item_name", "HumanBlowTrapLevel5"},
	};
	

	/// <summary>
	/// Registers HumanBlowTrapLevel5, the last Type in both chains, with the same static
	/// initialization order as the others.
	/// </summary>
	public static Baseclass _base_class = new Baseclass( typeof(HumanBlowTrapLevel5), _data);
	
	/// <summary>
	/// Every instance of the level 5 trap returns this single static object.
	/// </summary>
	public override Baseclass base_class
	{
		get { return _base_class;}
	}
}
