/*
 * Defines the human tank upgrade settings as a Hashtable and wraps them with this type in an
 * UpgradeBaseclass stored in _base_class when the type first initializes.
 */
using System.Collections;

public class HumanTankUpgradeBase
{
	public static UpgradeBaseclass _base_class;
	static Hashtable _data;

	static HumanTankUpgradeBase ()
	{
		// _require_levels starts at 5 (5,5,6,7,7), and _stage_lengths and the costs create_0 to
		// create_4 also hold five entries each. Money runs from -1500000 to -6000000.
		_data = new Hashtable
		{
			{"_id", 10003},
			{"_name", "human_tank_upgrade"},
			{"_description", "human_tank_upgrade_desc"},
			{"_max_level", 6},
			{"_require_levels", new int[] {5,5,6,7,7}},
			{"_stage_lengths", new int[] {172800,345600,432000,604800,864000}},
			{"_costs", new RewardData(new Hashtable {
				{"create_0", new RewardAction(new RewardRoll[] {new RewardRoll(0, new RewardItem[] {new RewardItem("money", -1500000, 0, 0)})})},
				{"create_1", new RewardAction(new RewardRoll[] {new RewardRoll(0, new RewardItem[] {new RewardItem("money", -2000000, 0, 0)})})},
				{"create_2", new RewardAction(new RewardRoll[] {new RewardRoll(0, new RewardItem[] {new RewardItem("money", -4000000, 0, 0)})})},
				{"create_3", new RewardAction(new RewardRoll[] {new RewardRoll(0, new RewardItem[] {new RewardItem("money", -4500000, 0, 0)})})},
				{"create_4", new RewardAction(new RewardRoll[] {new RewardRoll(0, new RewardItem[] {new RewardItem("money", -6000000, 0, 0)})})}
			})},
			{"_item_class", "HumanTank"},
			{"_shop_icon", "HumanTank"},
			{"_item_name", "HumanTankUpgrade"}
		};

		// _data is complete by this point, and the UpgradeBaseclass built from it becomes the
		// type's only public value.
		_base_class = new UpgradeBaseclass (typeof(HumanTankUpgradeBase), _data);
	}

}
