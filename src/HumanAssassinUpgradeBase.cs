/*
 * Holds the human assassin upgrade settings in a Hashtable and gives them, with the owning type,
 * to an UpgradeBaseclass kept in _base_class once the type first initializes.
 */
using System.Collections;

public class HumanAssassinUpgradeBase
{
	public static UpgradeBaseclass _base_class;
	static Hashtable _data;

	static HumanAssassinUpgradeBase ()
	{
		// _max_level is 5, while _require_levels, _stage_lengths and the costs create_0 to
		// create_3 each hold four entries. Money amounts are negative, from -200000 to -2250000.
		_data = new Hashtable
		{
			{"_id", 10008},
			{"_name", "human_assassin_upgrade"},
			{"_description", "human_assassin_upgrade_desc"},
			{"_max_level", 5},
			{"_require_levels", new int[] {2,4,5,6}},
			{"_stage_lengths", new int[] {86400,259200,432000,604800}},
			{"_costs", new RewardData(new Hashtable {
				{"create_0", new RewardAction(new RewardRoll[] {new RewardRoll(0, new RewardItem[] {new RewardItem("money", -200000, 0, 0)})})},
				{"create_1", new RewardAction(new RewardRoll[] {new RewardRoll(0, new RewardItem[] {new RewardItem("money", -500000, 0, 0)})})},
				{"create_2", new RewardAction(new RewardRoll[] {new RewardRoll(0, new RewardItem[] {new RewardItem("money", -1500000, 0, 0)})})},
				{"create_3", new RewardAction(new RewardRoll[] {new RewardRoll(0, new RewardItem[] {new RewardItem("money", -2250000, 0, 0)})})}
			})},
			{"_item_class", "HumanAssassin"},
			{"_shop_icon", "HumanAssassin"},
			{"_item_name", "HumanAssassinUpgrade"}
		};

		_base_class = new UpgradeBaseclass (typeof(HumanAssassinUpgradeBase), _data);
	}

}
