/*
 * Defines static item data for crystal props, two skill scrolls, three Derbis bonus objects and a
 * dummy unit. Each class fills one Hashtable with underscore-prefixed keys. It wraps that table,
 * together with a paired runtime type, in a single static Baseclass and returns it from an
 * override of base_class, so every instance of a class reads the same shared definition. The table
 * must exist before the Baseclass is built, and static initializers run in the order written.
 * Costs are RewardData maps from an action name to a RewardAction made of RewardRoll entries that
 * hold RewardItem amounts.
 */
using System.Collections;
using UnityEngine;

/// <summary>
/// First of three crystal tiers; Crystal2Base and Crystal3Base carry the same keys and differ in
/// id, names, prefab path, remove amount and stage length.
/// </summary>
public class Crystal1Base : NatureObjectBase
{
	/// <summary>
	/// Values are boxed as their literal type: "_width" holds an int and "_scale" a float, so a
	/// reader must unbox with the exact type, since casting the boxed int under "_width" straight
	/// to float throws InvalidCastException. The "remove" action holds a negative money amount
	/// (-5000), and "finish_remove" holds a positive gold amount (1).
	/// </summary>
	private static Hashtable _data = new Hashtable(){
		{"_id",153},
		{"_name","Crystal1"},
		{"_description","item_default_desc"},
		{"_editor_category","buildings"},
		{"_super_class","NatureObjectBase"},
		{"_is_road",false},
		{"_prefab_path","Prefubs/LevelObjects/crystal_2"},
		{"_shop_department","buildings"},
		{"_shop_icon","Props"},
		{"_shoppable",false},
		{"_move",false},
		{"_fake",true},
		{"_object_height",5f},
		{"_armor",1f},
		{"_damage",0f},
		{"_range",0f},
		{"_speed",0f},
		{"_attack_rate",0f},
		{"_attack_aoe",0f},
		{"_agr_radius",0f},
		{"_rotation_speed",0f},
		{"_priority_tag",0},
		{"_hitpoints",200f},
		{"_scale",1.5f},
		{"_sort_id",10000},
		{"_projectile_speed",25f},
		{"_costs", new RewardData(new Hashtable{
			{"remove", new RewardAction(
				new RewardRoll[]{ 
					new RewardRoll(0, 
						new RewardItem("money", -5000)
					)
				}
			)},
			{"finish_remove", new RewardAction(
				new RewardRoll[]{ 
					new RewardRoll(0, 
						new RewardItem("gold", 1)
					)
				}
			)},
		})},
		{"_item_category","buildings"},
		{"_primary_damage_multiplier",1f},
		{"_tag",@"prop"},
		{"_race","human"},
		{"_width",2},
		{"_height",2},
		{"_stage_length",60},
		{"_item_name","Crystal1"}
	};
	/// <summary>
	/// Must stay below _data, because static initializers run top to bottom and placing this line
	/// first would pass a null table. The type given is Crystal1, not this Crystal1Base class.
	/// </summary>
	public static Baseclass _base_class = new Baseclass(typeof(Crystal1), _data);
	/// <summary>
	/// Returns the one static instance rather than building a new one per call, so all Crystal1Base
	/// objects share this definition.
	/// </summary>
	public override Baseclass base_class
	{
		get { return _base_class; }
	}
}

/// <summary>
/// Middle crystal tier: remove is -15000 money against -5000 and -40000 for the other tiers, and
/// stage length is 120, between 60 and 180.
/// </summary>
public class Crystal2Base : NatureObjectBase
{
	/// <summary>
	/// Boxed numeric types match Crystal1Base key for key, so code reading one crystal table reads
	/// this one the same way.
	/// </summary>
	private static Hashtable _data = new Hashtable(){
		{"_id",154},
		{"_name","Crystal2"},
		{"_description","item_default_desc"},
		{"_editor_category","buildings"},
		{"_super_class","NatureObjectBase"},
		{"_is_road",false},
		{"_prefab_path","Prefubs/LevelObjects/crystal_2"},
		{"_shop_department","buildings"},
		{"_shop_icon","Props"},
		{"_shoppable",false},
		{"_move",false},
		{"_fake",true},
		{"_object_height",5f},
		{"_armor",1f},
		{"_damage",0f},
		{"_range",0f},
		{"_speed",0f},
		{"_attack_rate",0f},
		{"_attack_aoe",0f},
		{"_agr_radius",0f},
		{"_rotation_speed",0f},
		{"_priority_tag",0},
		{"_hitpoints",200f},
		{"_scale",1.5f},
		{"_sort_id",10000},
		{"_projectile_speed",25f},
		{"_costs", new RewardData(new Hashtable{
			{"remove", new RewardAction(
				new RewardRoll[]{ 
					new RewardRoll(0, 
						new RewardItem("money", -15000)
					)
				}
			)},
			{"finish_remove", new RewardAction(
				new RewardRoll[]{ 
					new RewardRoll(0, 
						new RewardItem("gold", 1)
					)
				}
			)},
		})},
		{"_item_category","buildings"},
		{"_primary_damage_multiplier",1f},
		{"_tag",@"prop"},
		{"_race","human"},
		{"_width",2},
		{"_height",2},
		{"_stage_length",120},
		{"_item_name","Crystal2"}
	};
	/// <summary>
	/// Declared after _data for the same initialization-order reason as in Crystal1Base.
	/// </summary>
	public static Baseclass _base_class = new Baseclass(typeof(Crystal2), _data);
	public override Baseclass base_class
	{
		get { return _base_class; }
	}
}

/// <summary>
/// Highest crystal tier: remove is -40000 money and stage length is 180, three times Crystal1's 60.
/// </summary>
public class Crystal3Base : NatureObjectBase
{
	/// <summary>
	/// Keeps the finish_remove gold amount at 1, as in the other two tiers, so only the money side
	/// grows between tiers.
	/// </summary>
	private static Hashtable _data = new Hashtable(){
		{"_id",155},
		{"_name","Crystal3"},
		{"_description","item_default_desc"},
		{"_editor_category","buildings"},
		{"_super_class","NatureObjectBase"},
		{"_is_road",false},
		{"_prefab_path","Prefubs/LevelObjects/crystal_1"},
		{"_shop_department","buildings"},
		{"_shop_icon","Props"},
		{"_shoppable",false},
		{"_move",false},
		{"_fake",true},
		{"_object_height",5f},
		{"_armor",1f},
		{"_damage",0f},
		{"_range",0f},
		{"_speed",0f},
		{"_attack_rate",0f},
		{"_attack_aoe",0f},
		{"_agr_radius",0f},
		{"_rotation_speed",0f},
		{"_priority_tag",0},
		{"_hitpoints",200f},
		{"_scale",1.5f},
		{"_sort_id",10000},
		{"_projectile_speed",25f},
		{"_costs", new RewardData(new Hashtable{
			{"remove", new RewardAction(
				new RewardRoll[]{ 
					new RewardRoll(0, 
						new RewardItem("money", -40000)
					)
				}
			)},
			{"finish_remove", new RewardAction(
				new RewardRoll[]{ 
					new RewardRoll(0, 
						new RewardItem("gold", 1)
					)
				}
			)},
		})},
		{"_item_category","buildings"},
		{"_primary_damage_multiplier",1f},
		{"_tag",@"prop"},
		{"_race","human"},
		{"_width",2},
		{"_height",2},
		{"_stage_length",180},
		{"_item_name","Crystal3"}
	};
	/// <summary>
	/// Built from the already filled table; the type passed is Crystal3.
	/// </summary>
	public static Baseclass _base_class = new Baseclass(typeof(Crystal3), _data);
	public override Baseclass base_class
	{
		get { return _base_class; }
	}
}

/// <summary>
/// Unlike the numbered crystals, "_name" is a snake_case key ("prop_crystals_a") while "_item_name"
/// is "CrystalsA", so the two keys cannot stand in for each other.
/// </summary>
public class CrystalsABase : NatureObjectBase
{
	/// <summary>
	/// Adds a "_chance" key (10) that the Crystal1–3 tables lack, so any lookup of "_chance" must
	/// cope with it being absent there. Remove costs -3000 money and gives 3 gold.
	/// </summary>
	private static Hashtable _data = new Hashtable(){
		{"_id",310},
		{"_name","prop_crystals_a"},
		{"_description","item_default_desc"},
		{"_editor_category","buildings"},
		{"_super_class","NatureObjectBase"},
		{"_is_road",false},
		{"_prefab_path","Prefubs/LevelObjects/crystals_a"},
		{"_shop_department","buildings"},
		{"_shop_icon","Props"},
		{"_shoppable",false},
		{"_move",false},
		{"_fake",true},
		{"_object_height",5f},
		{"_armor",1f},
		{"_damage",0f},
		{"_range",0f},
		{"_speed",0f},
		{"_attack_rate",0f},
		{"_attack_aoe",0f},
		{"_agr_radius",0f},
		{"_rotation_speed",0f},
		{"_priority_tag",0},
		{"_hitpoints",200f},
		{"_scale",1.5f},
		{"_sort_id",10000},
		{"_projectile_speed",25f},
		{"_costs", new RewardData(new Hashtable{
			{"remove", new RewardAction(
				new RewardRoll[]{ 
					new RewardRoll(0, 
						new RewardItem("money", -3000)
					)
				}
			)},
			{"finish_remove", new RewardAction(
				new RewardRoll[]{ 
					new RewardRoll(0, 
						new RewardItem("gold", 3)
					)
				}
			)},
		})},
		{"_item_category","buildings"},
		{"_primary_damage_multiplier",1f},
		{"_tag",@"prop"},
		{"_race","human"},
		{"_width",2},
		{"_height",2},
		{"_stage_length",45},
		{"_chance",10},
		{"_item_name","CrystalsA"}
	};
	/// <summary>
	/// Pairs this table with the CrystalsA type; it must come after _data.
	/// </summary>
	public static Baseclass _base_class = new Baseclass(typeof(CrystalsA), _data);
	public override Baseclass base_class
	{
		get { return _base_class; }
	}
}

/// <summary>
/// Same layout as CrystalsABase with larger figures: remove -5000 money, finish_remove 4 gold,
/// stage length 60 and "_chance" 15.
/// </summary>
public class CrystalsBBase : NatureObjectBase
{
	/// <summary>
	/// "_chance" is stored as a boxed int (15), not a float.
	/// </summary>
	private static Hashtable _data = new Hashtable(){
		{"_id",311},
		{"_name","prop_crystals_b"},
		{"_description","item_default_desc"},
		{"_editor_category","buildings"},
		{"_super_class","NatureObjectBase"},
		{"_is_road",false},
		{"_prefab_path","Prefubs/LevelObjects/crystals_b"},
		{"_shop_department","buildings"},
		{"_shop_icon","Props"},
		{"_shoppable",false},
		{"_move",false},
		{"_fake",true},
		{"_object_height",5f},
		{"_armor",1f},
		{"_damage",0f},
		{"_range",0f},
		{"_speed",0f},
		{"_attack_rate",0f},
		{"_attack_aoe",0f},
		{"_agr_radius",0f},
		{"_rotation_speed",0f},
		{"_priority_tag",0},
		{"_hitpoints",200f},
		{"_scale",1.5f},
		{"_sort_id",10000},
		{"_projectile_speed",25f},
		{"_costs", new RewardData(new Hashtable{
			{"remove", new RewardAction(
				new RewardRoll[]{ 
					new RewardRoll(0, 
						new RewardItem("money", -5000)
					)
				}
			)},
			{"finish_remove", new RewardAction(
				new RewardRoll[]{ 
					new RewardRoll(0, 
						new RewardItem("gold", 4)
					)
				}
			)},
		})},
		{"_item_category","buildings"},
		{"_primary_damage_multiplier",1f},
		{"_tag",@"prop"},
		{"_race","human"},
		{"_width",2},
		{"_height",2},
		{"_stage_length",60},
		{"_chance",15},
		{"_item_name","CrystalsB"}
	};
	/// <summary>
	/// Declared after _data so the Baseclass receives the populated table.
	/// </summary>
	public static Baseclass _base_class = new Baseclass(typeof(CrystalsB), _data);
	public override Baseclass base_class
	{
		get { return _base_class; }
	}
}

/// <summary>
/// Scroll definitions use a smaller key set than the props, with no prefab path, size or projectile
/// speed, but they add "_skill", "_duration", "_target", "_type" and "_crosshair".
/// </summary>
public class DashScrollBase : SkillScrollBase
{
	/// <summary>
	/// "_shop_icon" contains a {0} composite-format placeholder, so the path is incomplete until a
	/// value is formatted into it. The single "create" roll pairs -49 gold with one DashScroll
	/// item.
	/// </summary>
	private static Hashtable _data = new Hashtable(){
		{"_id",10000},
		{"_damage",0f},
		{"_attack_rate",0f},
		{"_hitpoints",0f},
		{"_range",0f},
		{"_speed",0f},
		{"_armor",0f},
		{"_editor_category","scrolls"},
		{"_item_category","inventory"},
		{"_super_class","SkillScrollBase"},
		{"_shop_department","scrolls"},
		{"_stack",1},
		{"_tag",@"scroll"},
		{"_race","common"},
		{"_sort_id",10000},
		{"_type","attacking"},
		{"_target","aoe"},
		{"_name","dash_scroll"},
		{"_shop_icon","{0}/images/icons/relic_dash.png"},
		{"_description","dash_scroll_desc"},
		{"_skill",2019},
		{"_duration",15},
		{"_shoppable",false},
		{"_crosshair","spell_cursor_3"},
		{"_costs", new RewardData(new Hashtable{
			{"create", new RewardAction(
				new RewardRoll[]{ 
					new RewardRoll(0, 
						new RewardItem("gold", -49)
						,new RewardItem("DashScroll", 1)
					)
				}
			)},
		})},
		{"_item_name","DashScroll"}
	};
	/// <summary>
	/// Uses the DashScroll type; the ordering after _data is required as in the other classes.
	/// </summary>
	public static Baseclass _base_class = new Baseclass(typeof(DashScroll), _data);
	public override Baseclass base_class
	{
		get { return _base_class; }
	}
}

/// <summary>
/// First of three Derbis classes; the other two match it except for id, names and prefab path.
/// Unlike the crystals, their costs use "create" and "sell" rather than the remove pair.
/// </summary>
public class Derbis1Base : BonusObjectBase
{
	/// <summary>
	/// "create" lists -1 money and 10 exp in one roll, and "sell" lists 1 money. The footprint is 1
	/// by 1, against 2 by 2 for the crystals, and there is no "_stage_length" key.
	/// </summary>
	private static Hashtable _data = new Hashtable(){
		{"_id",128},
		{"_name","Derbis_1"},
		{"_description","item_default_desc"},
		{"_editor_category","buildings"},
		{"_super_class","BonusObjectBase"},
		{"_is_road",false},
		{"_prefab_path","Prefubs/LevelObjects/derbis_1"},
		{"_shop_department","buildings"},
		{"_shop_icon","Props"},
		{"_shoppable",false},
		{"_move",false},
		{"_fake",true},
		{"_object_height",5f},
		{"_armor",1f},
		{"_damage",0f},
		{"_range",0f},
		{"_speed",0f},
		{"_attack_rate",0f},
		{"_attack_aoe",0f},
		{"_agr_radius",0f},
		{"_rotation_speed",0f},
		{"_priority_tag",0},
		{"_hitpoints",200f},
		{"_scale",1f},
		{"_sort_id",10000},
		{"_projectile_speed",25f},
		{"_costs", new RewardData(new Hashtable{
			{"create", new RewardAction(
				new RewardRoll[]{ 
					new RewardRoll(0, 
						new RewardItem("money", -1)
						,new RewardItem("exp", 10)
					)
				}
			)},
			{"sell", new RewardAction(
				new RewardRoll[]{ 
					new RewardRoll(0, 
						new RewardItem("money", 1)
					)
				}
			)},
		})},
		{"_item_category","buildings"},
		{"_primary_damage_multiplier",1f},
		{"_tag",@"decor"},
		{"_race","human"},
		{"_width",1},
		{"_height",1},
		{"_item_name","Derbis1"}
	};
	/// <summary>
	/// Paired with the Derbis1 type after the table exists.
	/// </summary>
	public static Baseclass _base_class = new Baseclass(typeof(Derbis1), _data);
	public override Baseclass base_class
	{
		get { return _base_class; }
	}
}

/// <summary>
/// Differs from Derbis1Base only in id 129, name and prefab path derbis_2.
/// </summary>
public class Derbis2Base : BonusObjectBase
{
	/// <summary>
	/// Same cost actions and amounts as Derbis1Base, so changing one Derbis cost leaves the other
	/// two unchanged unless each table is edited.
	/// </summary>
	private static Hashtable _data = new Hashtable(){
		{"_id",129},
		{"_name","Derbis_2"},
		{"_description","item_default_desc"},
		{"_editor_category","buildings"},
		{"_super_class","BonusObjectBase"},
		{"_is_road",false},
		{"_prefab_path","Prefubs/LevelObjects/derbis_2"},
		{"_shop_department","buildings"},
		{"_shop_icon","Props"},
		{"_shoppable",false},
		{"_move",false},
		{"_fake",true},
		{"_object_height",5f},
		{"_armor",1f},
		{"_damage",0f},
		{"_range",0f},
		{"_speed",0f},
		{"_attack_rate",0f},
		{"_attack_aoe",0f},
		{"_agr_radius",0f},
		{"_rotation_speed",0f},
		{"_priority_tag",0},
		{"_hitpoints",200f},
		{"_scale",1f},
		{"_sort_id",10000},
		{"_projectile_speed",25f},
		{"_costs", new RewardData(new Hashtable{
			{"create", new RewardAction(
				new RewardRoll[]{ 
					new RewardRoll(0, 
						new RewardItem("money", -1)
						,new RewardItem("exp", 10)
					)
				}
			)},
			{"sell", new RewardAction(
				new RewardRoll[]{ 
					new RewardRoll(0, 
						new RewardItem("money", 1)
					)
				}
			)},
		})},
		{"_item_category","buildings"},
		{"_primary_damage_multiplier",1f},
		{"_tag",@"decor"},
		{"_race","human"},
		{"_width",1},
		{"_height",1},
		{"_item_name","Derbis2"}
	};
	/// <summary>
	/// Initialized after _data; the type given is Derbis2.
	/// </summary>
	public static Baseclass _base_class = new Baseclass(typeof(Derbis2), _data);
	public override Baseclass base_class
	{
		get { return _base_class; }
	}
}

/// <summary>
/// Third Derbis variant, with id 130 and prefab path derbis_3.
/// </summary>
public class Derbis3Base : BonusObjectBase
{
	/// <summary>
	/// The "_tag" value is "decor" for all three Derbis tables, while the crystal tables use
	/// "prop".
	/// </summary>
	private static Hashtable _data = new Hashtable(){
		{"_id",130},
		{"_name","Derbis_3"},
		{"_description","item_default_desc"},
		{"_editor_category","buildings"},
		{"_super_class","BonusObjectBase"},
		{"_is_road",false},
		{"_prefab_path","Prefubs/LevelObjects/derbis_3"},
		{"_shop_department","buildings"},
		{"_shop_icon","Props"},
		{"_shoppable",false},
		{"_move",false},
		{"_fake",true},
		{"_object_height",5f},
		{"_armor",1f},
		{"_damage",0f},
		{"_range",0f},
		{"_speed",0f},
		{"_attack_rate",0f},
		{"_attack_aoe",0f},
		{"_agr_radius",0f},
		{"_rotation_speed",0f},
		{"_priority_tag",0},
		{"_hitpoints",200f},
		{"_scale",1f},
		{"_sort_id",10000},
		{"_projectile_speed",25f},
		{"_costs", new RewardData(new Hashtable{
			{"create", new RewardAction(
				new RewardRoll[]{ 
					new RewardRoll(0, 
						new RewardItem("money", -1)
						,new RewardItem("exp", 10)
					)
				}
			)},
			{"sell", new RewardAction(
				new RewardRoll[]{ 
					new RewardRoll(0, 
						new RewardItem("money", 1)
					)
				}
			)},
		})},
		{"_item_category","buildings"},
		{"_primary_damage_multiplier",1f},
		{"_tag",@"decor"},
		{"_race","human"},
		{"_width",1},
		{"_height",1},
		{"_item_name","Derbis3"}
	};
	/// <summary>
	/// Built from the populated table with the Derbis3 type.
	/// </summary>
	public static Baseclass _base_class = new Baseclass(typeof(Derbis3), _data);
	public override Baseclass base_class
	{
		get { return _base_class; }
	}
}

/// <summary>
/// Same key layout as DashScrollBase, with a different id, skill, icon and crosshair, and a higher
/// gold amount.
/// </summary>
public class DestroyerScrollBase : SkillScrollBase
{
	/// <summary>
	/// The create roll holds -79 gold, against DashScroll's -49, plus one DestroyerScroll item.
	/// "_duration" is 15, as for the dash scroll.
	/// </summary>
	private static Hashtable _data = new Hashtable(){
		{"_id",10016},
		{"_damage",0f},
		{"_attack_rate",0f},
		{"_hitpoints",0f},
		{"_range",0f},
		{"_speed",0f},
		{"_armor",0f},
		{"_editor_category","scrolls"},
		{"_item_category","inventory"},
		{"_super_class","SkillScrollBase"},
		{"_shop_department","scrolls"},
		{"_stack",1},
		{"_tag",@"scroll"},
		{"_race","common"},
		{"_sort_id",10000},
		{"_type","attacking"},
		{"_target","aoe"},
		{"_name","destroyer_scroll"},
		{"_shop_icon","{0}/images/icons/relic_destroyer.png"},
		{"_description","destroyer_scroll_desc"},
		{"_skill",2026},
		{"_duration",15},
		{"_shoppable",false},
		{"_crosshair","spell_cursor_1"},
		{"_costs", new RewardData(new Hashtable{
			{"create", new RewardAction(
				new RewardRoll[]{ 
					new RewardRoll(0, 
						new RewardItem("gold", -79)
						,new RewardItem("DestroyerScroll", 1)
					)
				}
			)},
		})},
		{"_item_name","DestroyerScroll"}
	};
	/// <summary>
	/// Must follow _data; the type passed is DestroyerScroll.
	/// </summary>
	public static Baseclass _base_class = new Baseclass(typeof(DestroyerScroll), _data);
	public override Baseclass base_class
	{
		get { return _base_class; }
	}
}

/// <summary>
/// Only unit-category class here, so it carries unit-only keys such as "_physics_size",
/// "_priorities" and the "_grow" factors. "_move" is true and "_fake" false, the reverse of the
/// prop tables.
/// </summary>
public class DummyObjectBase : UnitBase
{
	/// <summary>
	/// "_armor", "_damage" and "_hitpoints" are one-element float arrays here but plain floats in
	/// the other tables, so the boxed type under the same key differs by class and must be unboxed
	/// as float[]. "_priorities" is likewise an int array.
	/// </summary>
	private static Hashtable _data = new Hashtable(){
		{"_id",271},
		{"_name","dummy_object"},
		{"_description","item_default_desc"},
		{"_editor_category","units"},
		{"_super_class","UnitBase"},
		{"_is_road",false},
		{"_prefab_path",""},
		{"_shop_department","units"},
		{"_shop_icon","HumanAttackClan"},
		{"_shoppable",false},
		{"_move",true},
		{"_fake",false},
		{"_object_height",5f},
		{"_armor",new float[]{0f}},
		{"_damage",new float[]{0f}},
		{"_range",0f},
		{"_speed",0f},
		{"_attack_rate",0f},
		{"_attack_aoe",0f},
		{"_agr_radius",0f},
		{"_rotation_speed",0f},
		{"_priority_tag",3},
		{"_hitpoints",new float[]{1f}},
		{"_scale",0.2f},
		{"_sort_id",10000},
		{"_projectile_speed",0f},
		{"_costs", new RewardData(new Hashtable{
			{"create", new RewardAction(
				new RewardRoll[]{ 
					new RewardRoll(0, 
						new RewardItem("money", -1)
						,new RewardItem("exp", 10)
					)
				}
			)},
			{"sell", new RewardAction(
				new RewardRoll[]{ 
					new RewardRoll(0, 
						new RewardItem("money", 1)
					)
				}
			)},
		})},
		{"_item_category","units"},
		{"_race","human"},
		{"_primary_damage_multiplier",1f},
		{"_physics_size",2f},
		{"_selection_size",0f},
		{"_size",2},
		{"_can_to_be_defender",true},
		{"_preview_scale",1f},
		{"_damage_bonus",0f},
		{"_damage_grow",1.04f},
		{"_armor_grow",1.04f},
		{"_hitpoints_grow",1.04f},
		{"_shadow_size",3f},
		{"_ai_attack_reaction",false},
		{"_support",false},
		{"_priorities",new int[]{-1}},
		{"_tag",@"dummy"},
		{"_stage_length",0},
		{"_item_name","DummyObject"}
	};
	/// <summary>
	/// Declared after _data so the DummyObject Baseclass receives the filled table instead of null.
	/// </summary>
	public static Baseclass _base_class = new Baseclass(typeof(DummyObject), _data);
	/// <summary>
	/// Returns the shared static instance, like every class above.
	/// </summary>
	public override Baseclass base_class
	{
		get { return _base_class; }
	}
}
