/*
 * Defines the human damastor upgrade settings as a Hashtable and wraps them with this type in an
 * UpgradeBaseclass, assigned to _base_class when the type first initializes.
 */
using System.Collections;

public class HumanDamastorUpgradeBase
{
	public static UpgradeBaseclass _base_class;
	static Hashtable _data;

	static HumanDamastorUpgradeBase ()
	{
		// _require_levels starts at 5 (5,5,6,6,7), and each of the three tables holds five
		// entries. create_1 and create_2 both store -2000000, so consecutive costs can be equal.
		// Money goes from -500000 to -5000000.
		_data = new Hashtable
		{
			{"_id", 10004},
			{"_name", "human_damastor_upgrade"},
			{"_description", "human_damastor_upgrade_desc"},
			{"_max_level", 6},
			{"_require_levels", new int[] {5,5,6,6,7}},
			{"_stage_lengths", new int[] {259200,345600,345600,432000,864000}},
			{"_costs", new RewardData(new Hashtable {
				{"create_0", new RewardAction(new RewardRoll[] {new RewardRoll(0, new RewardItem[] {new RewardItem("money", -500000, 0, 0)})})},
				{"create_1", new RewardAction(new RewardRoll[] {new RewardRoll(0, new RewardItem[] {new RewardItem("money", -2000000, 0, 0)})})},
				{"create_2", new RewardAction(new RewardRoll[] {new RewardRoll(0, new RewardItem[] {new RewardItem("money", -2000000, 0, 0)})})},
				{"create_3", new RewardAction(new RewardRoll[] {new RewardRoll(0, new RewardItem[] {new RewardItem("money", -4000000, 0, 0)})})},
				{"create_4", new RewardAction(new RewardRoll[] {new RewardRoll(0, new RewardItem[] {new RewardItem("money", -5000000, 0, 0)})})}
			})},
			{"_item_class", "HumanDamastor"},
			{"_shop_icon", "HumanDamastor"},
			{"_item_name", "HumanDamastorUpgrade"}
		};

		_base_class = new UpgradeBaseclass (typeof(HumanDamastorUpgradeBase), _data);
	}

}
