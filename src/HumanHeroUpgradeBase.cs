/*
 * Configures the human hero upgrade as a Hashtable of settings and wraps it, with this type, in an
 * UpgradeBaseclass published through _base_class. This table has no _stage_lengths key. _max_level
 * is 19, _require_levels holds 19 values rising from 1 to 7, and _costs holds 49 actions, create_0
 * through create_48. In _require_levels, 1 and 7 appear twice and every value in between appears
 * three times. The static constructor runs once, before the first access to any static member, and
 * is the only shown writer of both fields.
 */
using System.Collections;

/// <summary>
/// The class has no instance members. All it offers is the static _base_class.
/// </summary>
public class HumanHeroUpgradeBase
{
	/// <summary>
	/// The first read of this field runs the static constructor, which assigns it from _data.
	/// </summary>
	public static UpgradeBaseclass _base_class;
	/// <summary>
	/// A private configuration table that is passed by reference to UpgradeBaseclass. It stays
	/// referenced for the life of the type, but nothing shown reads it after construction.
	/// </summary>
	static Hashtable _data;

	/// <summary>
	/// If any step here throws, for example because Add rejects a duplicate create_ key, the type
	/// fails to initialize. Every later access then raises TypeInitializationException.
	/// </summary>
	static HumanHeroUpgradeBase ()
	{
		// Each cost action holds one roll with a money item. Within each block of five entries the
		// step between costs stays the same, and each block starts one step above the previous
		// block's last entry. The steps are 500 (create_0 to create_4, 2000 to 4000), 5000 (9000
		// to 29000), 25000, 50000, 75000, 100000, 150000, 200000, 300000 and 400000 (create_45 to
		// create_48, 4929000 to 6129000). The first entry of each later block also adds an
		// hq_level item of -(index / 5 + 1), so create_5 has -2 and create_45 has -10.
		_data = new Hashtable
		{
			{"_id", 10010},
			{"_name", "human_hero_upgrade"},
			{"_description", "human_hero_upgrade_desc"},
			{"_max_level", 19},
			{"_require_levels", new int[] {1,1,2,2,2,3,3,3,4,4,4,5,5,5,6,6,6,7,7}},
			{"_costs", new RewardData(new Hashtable {
				{"create_0", new RewardAction(new RewardRoll[] {new RewardRoll(0, new RewardItem[] {new RewardItem("money", -2000, 0, 0)})})},
				{"create_1", new RewardAction(new RewardRoll[] {new RewardRoll(0, new RewardItem[] {new RewardItem("money", -2500, 0, 0)})})},
				{"create_2", new RewardAction(new RewardRoll[] {new RewardRoll(0, new RewardItem[] {new RewardItem("money", -3000, 0, 0)})})},
				{"create_3", new RewardAction(new RewardRoll[] {new RewardRoll(0, new RewardItem[] {new RewardItem("money", -3500, 0, 0)})})},
				{"create_4", new RewardAction(new RewardRoll[] {new RewardRoll(0, new RewardItem[] {new RewardItem("money", -4000, 0, 0)})})},
				{"create_5", new RewardAction(new RewardRoll[] {new RewardRoll(0, new RewardItem[] {new RewardItem("money", -9000, 0, 0), new RewardItem("hq_level", -2, 0, 0)})})},
				{"create_6", new RewardAction(new RewardRoll[] {new RewardRoll(0, new RewardItem[] {new RewardItem("money", -14000, 0, 0)})})},
				{"create_7", new RewardAction(new RewardRoll[] {new RewardRoll(0, new RewardItem[] {new RewardItem("money", -19000, 0, 0)})})},
				{"create_8", new RewardAction(new RewardRoll[] {new RewardRoll(0, new RewardItem[] {new RewardItem("money", -24000, 0, 0)})})},
				{"create_9", new RewardAction(new RewardRoll[] {new RewardRoll(0, new RewardItem[] {new RewardItem("money", -29000, 0, 0)})})},
				{"create_10", new RewardAction(new RewardRoll[] {new RewardRoll(0, new RewardItem[] {new RewardItem("money", -54000, 0, 0), new RewardItem("hq_level", -3, 0, 0)})})},
				{"create_11", new RewardAction(new RewardRoll[] {new RewardRoll(0, new RewardItem[] {new RewardItem("money", -79000, 0, 0)})})},
				{"create_12", new RewardAction(new RewardRoll[] {new RewardRoll(0, new RewardItem[] {new RewardItem("money", -104000, 0, 0)})})},
				{"create_13", new RewardAction(new RewardRoll[] {new RewardRoll(0, new RewardItem[] {new RewardItem("money", -129000, 0, 0)})})},
				{"create_14", new RewardAction(new RewardRoll[] {new RewardRoll(0, new RewardItem[] {new RewardItem("money", -154000, 0, 0)})})},
				{"create_15", new RewardAction(new RewardRoll[] {new RewardRoll(0, new RewardItem[] {new RewardItem("money", -204000, 0, 0), new RewardItem("hq_level", -4, 0, 0)})})},
				{"create_16", new RewardAction(new RewardRoll[] {new RewardRoll(0, new RewardItem[] {new RewardItem("money", -254000, 0, 0)})})},
				{"create_17", new RewardAction(new RewardRoll[] {new RewardRoll(0, new RewardItem[] {new RewardItem("money", -304000, 0, 0)})})},
				{"create_18", new RewardAction(new RewardRoll[] {new RewardRoll(0, new RewardItem[] {new RewardItem("money", -354000, 0, 0)})})},
				{"create_19", new RewardAction(new RewardRoll[] {new RewardRoll(0, new RewardItem[] {new RewardItem("money", -404000, 0, 0)})})},
				{"create_20", new RewardAction(new RewardRoll[] {new RewardRoll(0, new RewardItem[] {new RewardItem("money", -479000, 0, 0), new RewardItem("hq_level", -5, 0, 0)})})},
				{"create_21", new RewardAction(new RewardRoll[] {new RewardRoll(0, new RewardItem[] {new RewardItem("money", -554000, 0, 0)})})},
				{"create_22", new RewardAction(new RewardRoll[] {new RewardRoll(0, new RewardItem[] {new RewardItem("money", -629000, 0, 0)})})},
				{"create_23", new RewardAction(new RewardRoll[] {new RewardRoll(0, new RewardItem[] {new RewardItem("money", -704000, 0, 0)})})},
				{"create_24", new RewardAction(new RewardRoll[] {new RewardRoll(0, new RewardItem[] {new RewardItem("money", -779000, 0, 0)})})},
				{"create_25", new RewardAction(new RewardRoll[] {new RewardRoll(0, new RewardItem[] {new RewardItem("money", -879000, 0, 0), new RewardItem("hq_level", -6, 0, 0)})})},
				{"create_26", new RewardAction(new RewardRoll[] {new RewardRoll(0, new RewardItem[] {new RewardItem("money", -979000, 0, 0)})})},
				{"create_27", new RewardAction(new RewardRoll[] {new RewardRoll(0, new RewardItem[] {new RewardItem("money", -1079000, 0, 0)})})},
				{"create_28", new RewardAction(new RewardRoll[] {new RewardRoll(0, new RewardItem[] {new RewardItem("money", -1179000, 0, 0)})})},
				{"create_29", new RewardAction(new RewardRoll[] {new RewardRoll(0, new RewardItem[] {new RewardItem("money", -1279000, 0, 0)})})},
				{"create_30", new RewardAction(new RewardRoll[] {new RewardRoll(0, new RewardItem[] {new RewardItem("money", -1429000, 0, 0), new RewardItem("hq_level", -7, 0, 0)})})},
				{"create_31", new RewardAction(new RewardRoll[] {new RewardRoll(0, new RewardItem[] {new RewardItem("money", -1579000, 0, 0)})})},
				{"create_32", new RewardAction(new RewardRoll[] {new RewardRoll(0, new RewardItem[] {new RewardItem("money", -1729000, 0, 0)})})},
				{"create_33", new RewardAction(new RewardRoll[] {new RewardRoll(0, new RewardItem[] {new RewardItem("money", -1879000, 0, 0)})})},
				{"create_34", new RewardAction(new RewardRoll[] {new RewardRoll(0, new RewardItem[] {new RewardItem("money", -2029000, 0, 0)})})},
				{"create_35", new RewardAction(new RewardRoll[] {new RewardRoll(0, new RewardItem[] {new RewardItem("money", -2229000, 0, 0), new RewardItem("hq_level", -8, 0, 0)})})},
				{"create_36", new RewardAction(new RewardRoll[] {new RewardRoll(0, new RewardItem[] {new RewardItem("money", -2429000, 0, 0)})})},
				{"create_37", new RewardAction(new RewardRoll[] {new RewardRoll(0, new RewardItem[] {new RewardItem("money", -2629000, 0, 0)})})},
				{"create_38", new RewardAction(new RewardRoll[] {new RewardRoll(0, new RewardItem[] {new RewardItem("money", -2829000, 0, 0)})})},
				{"create_39", new RewardAction(new RewardRoll[] {new RewardRoll(0, new RewardItem[] {new RewardItem("money", -3029000, 0, 0)})})},
				{"create_40", new RewardAction(new RewardRoll[] {new RewardRoll(0, new RewardItem[] {new RewardItem("money", -3329000, 0, 0), new RewardItem("hq_level", -9, 0, 0)})})},
				{"create_41", new RewardAction(new RewardRoll[] {new RewardRoll(0, new RewardItem[] {new RewardItem("money", -3629000, 0, 0)})})},
				{"create_42", new RewardAction(new RewardRoll[] {new RewardRoll(0, new RewardItem[] {new RewardItem("money", -3929000, 0, 0)})})},
				{"create_43", new RewardAction(new RewardRoll[] {new RewardRoll(0, new RewardItem[] {new RewardItem("money", -4229000, 0, 0)})})},
				{"create_44", new RewardAction(new RewardRoll[] {new RewardRoll(0, new RewardItem[] {new RewardItem("money", -4529000, 0, 0)})})},
				{"create_45", new RewardAction(new RewardRoll[] {new RewardRoll(0, new RewardItem[] {new RewardItem("money", -4929000, 0, 0), new RewardItem("hq_level", -10, 0, 0)})})},
				{"create_46", new RewardAction(new RewardRoll[] {new RewardRoll(0, new RewardItem[] {new RewardItem("money", -5329000, 0, 0)})})},
				{"create_47", new RewardAction(new RewardRoll[] {new RewardRoll(0, new RewardItem[] {new RewardItem("money", -5729000, 0, 0)})})},
				{"create_48", new RewardAction(new RewardRoll[] {new RewardRoll(0, new RewardItem[] {new RewardItem("money", -6129000, 0, 0)})})}
			})},
			{"_item_class", "HumanHero"},
			{"_shop_icon", "HumanBFR"},
			{"_item_name", "HumanHeroUpgrade"}
		};

		// typeof hands over this holder class along with its settings. _data must be fully built
		// first, because it is the argument.
		_base_class = new UpgradeBaseclass (typeof(HumanHeroUpgradeBase), _data);
	}

}
