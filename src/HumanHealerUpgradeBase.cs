/*
 * Defines the human healer upgrade settings as a Hashtable and wraps them with this type in an
 * UpgradeBaseclass held in the static _base_class.
 */
using System.Collections;

public class HumanHealerUpgradeBase
{
	public static UpgradeBaseclass _base_class;
	static Hashtable _data;

	static HumanHealerUpgradeBase ()
	{
		// _max_level is 4, and _require_levels (3,4,5), _stage_lengths and the costs create_0 to
		// create_2 each hold three entries. Money rises from -300000 to -1500000.
		_data = new Hashtable
		{
			{"_id", 10002},
			{"_name", "human_healer_upgrade"},
			{"_description", "human_healer_upgrade_desc"},
			{"_max_level", 4},
			{"_require_levels", new int[] {3,4,5}},
			{"_stage_lengths", new int[] {86400,259200,432000}},
			{"_costs", new RewardData(new Hashtable {
				{"create_0", new RewardAction(new RewardRoll[] {new RewardRoll(0, new RewardItem[] {new RewardItem("money", -300000, 0, 0)})})},
				{"create_1", new RewardAction(new RewardRoll[] {new RewardRoll(0, new RewardItem[] {new RewardItem("money", -500000, 0, 0)})})},
				{"create_2", new RewardAction(new RewardRoll[] {new RewardRoll(0, new RewardItem[] {new RewardItem("money", -1500000, 0, 0)})})}
			})},
			{"_item_class", "HumanHealer"},
			{"_shop_icon", "HumanHealer"},
			{"_item_name", "HumanHealerUpgrade"}
		};

		_base_class = new UpgradeBaseclass (typeof(HumanHealerUpgradeBase), _data);
	}

}
