/*
 * Holds static definition tables for seven upgrade kinds. Each kind is a class that pairs a
 * private Hashtable of settings with a public UpgradeBaseclass built from that table and the
 * class's own Type. Within these classes the tables are only handed to the UpgradeBaseclass
 * constructor. Each _base_class is built no later than the first access to that class's static
 * fields. All seven tables use the same keys, the same 19-entry _require_levels and _stage_lengths
 * arrays and the same five create_ costs. They differ in _id, name strings, _max_level and the
 * five-entry _stage_length array.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// Has no instance members, so callers use only the static _base_class and the type serves as a
/// holder for one definition.
/// </summary>
public class GallarAvatarUpgradeBase {
	
	/// <summary>
	/// Keys are plain strings and values are boxed objects, so readers must cast; for example,
	/// (int)_data["_max_level"] gives 4 here. The collection initializer calls Hashtable.Add for
	/// every pair, so a repeated key would throw while the type initializes and show up as a
	/// TypeInitializationException on first use. "_stage_lengths" (19 entries) and "_stage_length"
	/// (5 entries) are separate keys, and a lookup spelled one way never finds the other.
	/// </summary>
	private static Hashtable _data = new Hashtable { {"_id", 10104}, {"_name", "gallar_avatar_upgrade"}, {"_description", "gallar_avatar_upgrade_desc"}, {"_max_level", 4}, {"_require_levels", new int[]{ 1, 1, 2, 2, 2, 3, 3, 3, 4, 4, 4, 5, 5, 5, 6, 6, 6, 7, 7 }}, {"_stage_lengths", new int[]{ 60, 300, 1800, 4200, 7200, 12000, 18000, 25200, 31800, 43200, 54000, 64800, 75000, 82800, 89400, 99000, 108000, 120600, 132000 }}, {"_costs", new RewardData (new Hashtable {{"create_0", new RewardAction( new RewardRoll[] { new RewardRoll(0, new RewardItem[]{ new RewardItem( "money", -50000, 0, 0)})})}, {"create_1", new RewardAction( new RewardRoll[] { new RewardRoll(0, new RewardItem[]{ new RewardItem( "money", -150000, 0, 0)})})}, {"create_2", new RewardAction( new RewardRoll[] { new RewardRoll(0, new RewardItem[]{ new RewardItem( "money", -500000, 0, 0)})})}, {"create_3", new RewardAction( new RewardRoll[] { new RewardRoll(0, new RewardItem[]{ new RewardItem( "money", -1500000, 0, 0)})})}, {"create_4", new RewardAction( new RewardRoll[] { new RewardRoll(0, new RewardItem[]{ new RewardItem( "money", -4500000, 0, 0)})})}}) }, { "_stage_length", new int[]{ 64800, 81900, 100800, 124200, 149400 }},{"_item_name", "GallarAvatarUpgrade"} };
	/// <summary>
	/// Must stay below _data because static field initializers run in textual order. Moving this
	/// line up would pass a null table to the UpgradeBaseclass constructor. Every reader of this
	/// field gets this one shared instance.
	/// </summary>
	public static UpgradeBaseclass _base_class = new UpgradeBaseclass(typeof(GallarAvatarUpgradeBase), _data);
	
}

/// <summary>
/// Same layout as GallarAvatarUpgradeBase; only the table contents differ.
/// </summary>
public class GallarBerserkerUpgradeBase {
	
	/// <summary>
	/// _max_level is 6 here, against 4 for the avatar and cleric tables. Its _stage_length values
	/// are the smallest of the seven. Like every _stage_length array in this file, they rise
	/// strictly: 180, 900, 3600, 9000 and 18000 grow by factors of 5, 4, 2.5 and 2.
	/// </summary>
	private static Hashtable _data = new Hashtable { {"_id", 10100}, {"_name", "gallar_berserker_upgrade"}, {"_description", "gallar_berserker_upgrade_desc"}, {"_max_level", 6}, {"_require_levels", new int[]{ 1, 1, 2, 2, 2, 3, 3, 3, 4, 4, 4, 5, 5, 5, 6, 6, 6, 7, 7 }}, {"_stage_lengths", new int[]{ 60, 300, 1800, 4200, 7200, 12000, 18000, 25200, 31800, 43200, 54000, 64800, 75000, 82800, 89400, 99000, 108000, 120600, 132000 }}, {"_costs", new RewardData (new Hashtable {{"create_0", new RewardAction( new RewardRoll[] { new RewardRoll(0, new RewardItem[]{ new RewardItem( "money", -50000, 0, 0)})})}, {"create_1", new RewardAction( new RewardRoll[] { new RewardRoll(0, new RewardItem[]{ new RewardItem( "money", -150000, 0, 0)})})}, {"create_2", new RewardAction( new RewardRoll[] { new RewardRoll(0, new RewardItem[]{ new RewardItem( "money", -500000, 0, 0)})})}, {"create_3", new RewardAction( new RewardRoll[] { new RewardRoll(0, new RewardItem[]{ new RewardItem( "money", -1500000, 0, 0)})})}, {"create_4", new RewardAction( new RewardRoll[] { new RewardRoll(0, new RewardItem[]{ new RewardItem( "money", -4500000, 0, 0)})})}}) }, { "_stage_length", new int[]{ 180, 900, 3600, 9000, 18000 }},{"_item_name", "GallarBerserkerUpgrade"} };
	/// <summary>
	/// Declared after _data for the same initialization-order reason as the avatar class's field.
	/// </summary>
	public static UpgradeBaseclass _base_class = new UpgradeBaseclass(typeof(GallarBerserkerUpgradeBase), _data);
	
}

public class GallarClericUpgradeBase {
	
	/// <summary>
	/// The create_ costs are identical in all seven tables: one RewardRoll holding one "money"
	/// RewardItem with a negative amount. The amount roughly triples each step; create_0 at -50000
	/// to create_1 at -150000 is x3, and create_1 to create_2 at -500000 is about x3.33. Each table
	/// builds its own RewardData, so editing a cost here changes this upgrade only.
	/// </summary>
	private static Hashtable _data = new Hashtable { {"_id", 10102}, {"_name", "gallar_cleric_upgrade"}, {"_description", "gallar_cleric_upgrade_desc"}, {"_max_level", 4}, {"_require_levels", new int[]{ 1, 1, 2, 2, 2, 3, 3, 3, 4, 4, 4, 5, 5, 5, 6, 6, 6, 7, 7 }}, {"_stage_lengths", new int[]{ 60, 300, 1800, 4200, 7200, 12000, 18000, 25200, 31800, 43200, 54000, 64800, 75000, 82800, 89400, 99000, 108000, 120600, 132000 }}, {"_costs", new RewardData (new Hashtable {{"create_0", new RewardAction( new RewardRoll[] { new RewardRoll(0, new RewardItem[]{ new RewardItem( "money", -50000, 0, 0)})})}, {"create_1", new RewardAction( new RewardRoll[] { new RewardRoll(0, new RewardItem[]{ new RewardItem( "money", -150000, 0, 0)})})}, {"create_2", new RewardAction( new RewardRoll[] { new RewardRoll(0, new RewardItem[]{ new RewardItem( "money", -500000, 0, 0)})})}, {"create_3", new RewardAction( new RewardRoll[] { new RewardRoll(0, new RewardItem[]{ new RewardItem( "money", -1500000, 0, 0)})})}, {"create_4", new RewardAction( new RewardRoll[] { new RewardRoll(0, new RewardItem[]{ new RewardItem( "money", -4500000, 0, 0)})})}}) }, { "_stage_length", new int[]{ 21600, 27900, 37800, 52200, 68400 }},{"_item_name", "GallarClericUpgrade"} };
	public static UpgradeBaseclass _base_class = new UpgradeBaseclass(typeof(GallarClericUpgradeBase), _data);
	
}

public class GallarGolemUpgradeBase {
	
	/// <summary>
	/// Golem's _stage_length runs from 46800 to 131400, and the gaps widen each step: 16200, 19800,
	/// 23400, 25200.
	/// </summary>
	private static Hashtable _data = new Hashtable { {"_id", 10103}, {"_name", "gallar_golem_upgrade"}, {"_description", "gallar_golem_upgrade_desc"}, {"_max_level", 6}, {"_require_levels", new int[]{ 1, 1, 2, 2, 2, 3, 3, 3, 4, 4, 4, 5, 5, 5, 6, 6, 6, 7, 7 }}, {"_stage_lengths", new int[]{ 60, 300, 1800, 4200, 7200, 12000, 18000, 25200, 31800, 43200, 54000, 64800, 75000, 82800, 89400, 99000, 108000, 120600, 132000 }}, {"_costs", new RewardData (new Hashtable {{"create_0", new RewardAction( new RewardRoll[] { new RewardRoll(0, new RewardItem[]{ new RewardItem( "money", -50000, 0, 0)})})}, {"create_1", new RewardAction( new RewardRoll[] { new RewardRoll(0, new RewardItem[]{ new RewardItem( "money", -150000, 0, 0)})})}, {"create_2", new RewardAction( new RewardRoll[] { new RewardRoll(0, new RewardItem[]{ new RewardItem( "money", -500000, 0, 0)})})}, {"create_3", new RewardAction( new RewardRoll[] { new RewardRoll(0, new RewardItem[]{ new RewardItem( "money", -1500000, 0, 0)})})}, {"create_4", new RewardAction( new RewardRoll[] { new RewardRoll(0, new RewardItem[]{ new RewardItem( "money", -4500000, 0, 0)})})}}) }, { "_stage_length", new int[]{ 46800, 63000, 82800, 106200, 131400 }},{"_item_name", "GallarGolemUpgrade"} };
	public static UpgradeBaseclass _base_class = new UpgradeBaseclass(typeof(GallarGolemUpgradeBase), _data);
	
}

public class GallarIceMageUpgradeBase {
	
	/// <summary>
	/// Both _require_levels and _stage_lengths hold 19 entries here and in every table, so an index
	/// valid in one is valid in the other. _require_levels never decreases; indexes 0 and 1 both
	/// hold 1, and index 18 holds 7. This table's _stage_length is golem's minus 21600 at every
	/// entry, for example 46800 - 21600 = 25200.
	/// </summary>
	private static Hashtable _data = new Hashtable { {"_id", 10105}, {"_name", "gallar_icemage_upgrade"}, {"_description", "gallar_icemage_upgrade_desc"}, {"_max_level", 6}, {"_require_levels", new int[]{ 1, 1, 2, 2, 2, 3, 3, 3, 4, 4, 4, 5, 5, 5, 6, 6, 6, 7, 7 }}, {"_stage_lengths", new int[]{ 60, 300, 1800, 4200, 7200, 12000, 18000, 25200, 31800, 43200, 54000, 64800, 75000, 82800, 89400, 99000, 108000, 120600, 132000 }}, {"_costs", new RewardData (new Hashtable {{"create_0", new RewardAction( new RewardRoll[] { new RewardRoll(0, new RewardItem[]{ new RewardItem( "money", -50000, 0, 0)})})}, {"create_1", new RewardAction( new RewardRoll[] { new RewardRoll(0, new RewardItem[]{ new RewardItem( "money", -150000, 0, 0)})})}, {"create_2", new RewardAction( new RewardRoll[] { new RewardRoll(0, new RewardItem[]{ new RewardItem( "money", -500000, 0, 0)})})}, {"create_3", new RewardAction( new RewardRoll[] { new RewardRoll(0, new RewardItem[]{ new RewardItem( "money", -1500000, 0, 0)})})}, {"create_4", new RewardAction( new RewardRoll[] { new RewardRoll(0, new RewardItem[]{ new RewardItem( "money", -4500000, 0, 0)})})}}) }, { "_stage_length", new int[]{ 25200, 41400, 61200, 84600, 109800 }},{"_item_name", "GallarIceMageUpgrade"} };
	public static UpgradeBaseclass _base_class = new UpgradeBaseclass(typeof(GallarIceMageUpgradeBase), _data);
	
}

public class GallarOppressorUpgradeBase {
	
	/// <summary>
	/// This table's _stage_length is golem's shifted down by 23400, for example 63000 - 23400 =
	/// 39600. The _id values across the seven tables are 10100 and 10102 through 10107, and no two
	/// tables share one.
	/// </summary>
	private static Hashtable _data = new Hashtable { {"_id", 10107}, {"_name", "gallar_oppressor_upgrade"}, {"_description", "gallar_oppressor_upgrade_desc"}, {"_max_level", 6}, {"_require_levels", new int[]{ 1, 1, 2, 2, 2, 3, 3, 3, 4, 4, 4, 5, 5, 5, 6, 6, 6, 7, 7 }}, {"_stage_lengths", new int[]{ 60, 300, 1800, 4200, 7200, 12000, 18000, 25200, 31800, 43200, 54000, 64800, 75000, 82800, 89400, 99000, 108000, 120600, 132000 }}, {"_costs", new RewardData (new Hashtable {{"create_0", new RewardAction( new RewardRoll[] { new RewardRoll(0, new RewardItem[]{ new RewardItem( "money", -50000, 0, 0)})})}, {"create_1", new RewardAction( new RewardRoll[] { new RewardRoll(0, new RewardItem[]{ new RewardItem( "money", -150000, 0, 0)})})}, {"create_2", new RewardAction( new RewardRoll[] { new RewardRoll(0, new RewardItem[]{ new RewardItem( "money", -500000, 0, 0)})})}, {"create_3", new RewardAction( new RewardRoll[] { new RewardRoll(0, new RewardItem[]{ new RewardItem( "money", -1500000, 0, 0)})})}, {"create_4", new RewardAction( new RewardRoll[] { new RewardRoll(0, new RewardItem[]{ new RewardItem( "money", -4500000, 0, 0)})})}}) }, { "_stage_length", new int[]{ 23400, 39600, 59400, 82800, 108000 }},{"_item_name", "GallarOppressorUpgrade"} };
	public static UpgradeBaseclass _base_class = new UpgradeBaseclass(typeof(GallarOppressorUpgradeBase), _data);
	
}

public class GallarServantUpgradeBase {
	
	/// <summary>
	/// Servant's _stage_length is 14400, 17100, 19800, 27000, 36000. Its first two gaps are both
	/// 2700, followed by 7200 and 9000.
	/// </summary>
	private static Hashtable _data = new Hashtable { {"_id", 10106}, {"_name", "gallar_servant_upgrade"}, {"_description", "gallar_servant_upgrade_desc"}, {"_max_level", 6}, {"_require_levels", new int[]{ 1, 1, 2, 2, 2, 3, 3, 3, 4, 4, 4, 5, 5, 5, 6, 6, 6, 7, 7 }}, {"_stage_lengths", new int[]{ 60, 300, 1800, 4200, 7200, 12000, 18000, 25200, 31800, 43200, 54000, 64800, 75000, 82800, 89400, 99000, 108000, 120600, 132000 }}, {"_costs", new RewardData (new Hashtable {{"create_0", new RewardAction( new RewardRoll[] { new RewardRoll(0, new RewardItem[]{ new RewardItem( "money", -50000, 0, 0)})})}, {"create_1", new RewardAction( new RewardRoll[] { new RewardRoll(0, new RewardItem[]{ new RewardItem( "money", -150000, 0, 0)})})}, {"create_2", new RewardAction( new RewardRoll[] { new RewardRoll(0, new RewardItem[]{ new RewardItem( "money", -500000, 0, 0)})})}, {"create_3", new RewardAction( new RewardRoll[] { new RewardRoll(0, new RewardItem[]{ new RewardItem( "money", -1500000, 0, 0)})})}, {"create_4", new RewardAction( new RewardRoll[] { new RewardRoll(0, new RewardItem[]{ new RewardItem( "money", -4500000, 0, 0)})})}}) }, { "_stage_length", new int[]{ 14400, 17100, 19800, 27000, 36000 }},{"_item_name", "GallarServantUpgrade"} };
	/// <summary>
	/// Each class's field is independent of the others, so touching one upgrade class does not
	/// build the other tables.
	/// </summary>
	public static UpgradeBaseclass _base_class = new UpgradeBaseclass(typeof(GallarServantUpgradeBase), _data);
	
}
