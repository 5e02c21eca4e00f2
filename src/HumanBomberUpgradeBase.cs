/*
 * Defines the human bomber upgrade settings as a Hashtable and wraps them with this type in an
 * UpgradeBaseclass, stored in the static _base_class when the type first initializes.
 */
using System.Collections;

public class HumanBomberUpgradeBase
{
	public static UpgradeBaseclass _base_class;
	static Hashtable _data;

	static HumanBomberUpgradeBase ()
	{
		// _max_level is 6, and _require_levels, _stage_lengths and the costs create_0 to create_4
		// each hold five entries. A repeated key would make Add throw, and every later access to
		// the type would then fail.
		_data = new Hashtable
		{
			{"_id", 10009},
			{"_name", "human_bomber_upgrade"},
			{"_description", "human_bomber_upgrade_desc"},
			{"_max_level", 6},
			{"_require_levels", new int[] {2,4,5,6,7}},
			{"_stage_lengths", new int[] {86400,259200,432000,604800,864000}},
			{"_costs", new RewardData(new Hashtable {
				{"create_0", new RewardAction(new RewardRoll[] {new RewardRoll(0, new RewardItem[] {new RewardItem("money", -200000, 0, 0)})})},
				{"create_1", new RewardAction(new RewardRoll[] {new RewardRoll(0, new RewardItem[] {new RewardItem("money", -500000, 0, 0)})})},
				{"create_2", new RewardAction(new RewardRoll[] {new RewardRoll(0, new RewardItem[] {new RewardItem("money", -1500000, 0, 0)})})},
				{"create_3", new RewardAction(new RewardRoll[] {new RewardRoll(0, new RewardItem[] {new RewardItem("money", -2250000, 0, 0)})})},
				{"create_4", new RewardAction(new RewardRoll[] {new RewardRoll(0, new RewardItem[] {new RewardItem("money", -5000000, 0, 0)})})}
			})},
			{"_item_class", "HumanBomber"},
			{"_shop_icon", "HumanBomber"},
			{"_item_name", "HumanBomberUpgrade"}
		};

		_base_class = new UpgradeBaseclass (typeof(HumanBomberUpgradeBase), _data);
	}

}
