/*
 * Defines the human sniper upgrade settings as a Hashtable and wraps them with this type in an
 * UpgradeBaseclass stored in _base_class when the type first initializes.
 */
using System.Collections;

public class HumanSniperUpgradeBase
{
	public static UpgradeBaseclass _base_class;
	static Hashtable _data;

	static HumanSniperUpgradeBase ()
	{
		// _max_level is 6, and _require_levels (1,3,4,5,6), _stage_lengths and the costs create_0
		// to create_4 each hold five entries. Money runs from -50000 to -5000000, and a duplicate
		// key would make type initialization throw.
		_data = new Hashtable
		{
			{"_id", 10001},
			{"_name", "human_sniper_upgrade"},
			{"_description", "human_sniper_upgrade_desc"},
			{"_max_level", 6},
			{"_require_levels", new int[] {1,3,4,5,6}},
			{"_stage_lengths", new int[] {21600,86400,259200,432000,864000}},
			{"_costs", new RewardData(new Hashtable {
				{"create_0", new RewardAction(new RewardRoll[] {new RewardRoll(0, new RewardItem[] {new RewardItem("money", -50000, 0, 0)})})},
				{"create_1", new RewardAction(new RewardRoll[] {new RewardRoll(0, new RewardItem[] {new RewardItem("money", -300000, 0, 0)})})},
				{"create_2", new RewardAction(new RewardRoll[] {new RewardRoll(0, new RewardItem[] {new RewardItem("money", -500000, 0, 0)})})},
				{"create_3", new RewardAction(new RewardRoll[] {new RewardRoll(0, new RewardItem[] {new RewardItem("money", -1500000, 0, 0)})})},
				{"create_4", new RewardAction(new RewardRoll[] {new RewardRoll(0, new RewardItem[] {new RewardItem("money", -5000000, 0, 0)})})}
			})},
			{"_item_class", "HumanSniper"},
			{"_shop_icon", "HumanSniper"},
			{"_item_name", "HumanSniperUpgrade"}
		};

		_base_class = new UpgradeBaseclass (typeof(HumanSniperUpgradeBase), _data);
	}

}
