/*
 * Defines the human gunner upgrade settings as a Hashtable and wraps them with this type in an
 * UpgradeBaseclass held in the static _base_class.
 */
using System.Collections;

public class HumanGunnerUpgradeBase
{
	public static UpgradeBaseclass _base_class;
	static Hashtable _data;

	static HumanGunnerUpgradeBase ()
	{
		// _max_level is 4, with three entries each in _require_levels, _stage_lengths and the
		// costs create_0 to create_2 (-3000000, -4000000, -8000000). The shop icon key is
		// HumanBrf.
		_data = new Hashtable
		{
			{"_id", 10007},
			{"_name", "human_gunner_upgrade"},
			{"_description", "human_gunner_upgrade_desc"},
			{"_max_level", 4},
			{"_require_levels", new int[] {6,6,7}},
			{"_stage_lengths", new int[] {345600,432000,1209600}},
			{"_costs", new RewardData(new Hashtable {
				{"create_0", new RewardAction(new RewardRoll[] {new RewardRoll(0, new RewardItem[] {new RewardItem("money", -3000000, 0, 0)})})},
				{"create_1", new RewardAction(new RewardRoll[] {new RewardRoll(0, new RewardItem[] {new RewardItem("money", -4000000, 0, 0)})})},
				{"create_2", new RewardAction(new RewardRoll[] {new RewardRoll(0, new RewardItem[] {new RewardItem("money", -8000000, 0, 0)})})}
			})},
			{"_item_class", "HumanGunner"},
			{"_shop_icon", "HumanBrf"},
			{"_item_name", "HumanGunnerUpgrade"}
		};

		_base_class = new UpgradeBaseclass (typeof(HumanGunnerUpgradeBase), _data);
	}

}
