/*
 * Defines the static upgrade data for the HumanThief unit and wraps it in an UpgradeBaseclass
 * exposed as _base_class. A static constructor builds the table once, before first use, so every
 * reader shares the same _base_class. There is no per-instance state. The per-step arrays and cost
 * entries line up: a maximum level of 6 gives five upgrade steps. Each step has one required
 * level, one stage length and one cost entry, create_0 to create_4.
 */
using System.Collections;

public class HumanThiefUpgradeBase {
	public static UpgradeBaseclass _base_class;
	
	private static Hashtable _data;
	
	static HumanThiefUpgradeBase() {
		_data = new Hashtable{
			{"_id", 10006},
			{"_name", "human_thief_upgrade"},
			{"_description", "human_thief_upgrade_desc"},
			{"_max_level", 6},
			{"_require_levels", new int[]{1, 3, 4, 5, 7}},
			{"_stage_lengths", new int[]{21600, 86400, 259200, 432000, 864000}},
			{"_costs", new RewardData(new Hashtable{
					{"create_0", new RewardAction(new RewardRoll[]{
							new RewardRoll(0f, new RewardItem[]{
									new RewardItem("money", -50000, 0, 0)
								})
						})},
					{"create_1", new RewardAction(new RewardRoll[]{
							new RewardRoll(0f, new RewardItem[]{
									new RewardItem("money", -300000, 0, 0)
								})
						})},
					{"create_2", new RewardAction(new RewardRoll[]{
							new RewardRoll(0f, new RewardItem[]{
									new RewardItem("money", -500000, 0, 0)
								})
						})},
					{"create_3", new RewardAction(new RewardRoll[]{
							new RewardRoll(0f, new RewardItem[]{
									new RewardItem("money", -1500000, 0, 0)
								})
						})},
					{"create_4", new RewardAction(new RewardRoll[]{
							new RewardRoll(0f, new RewardItem[]{
									new RewardItem("money", -5000000, 0, 0)
								})
						})}
				})},
			{"_item_class", "HumanThief"},
			{"_shop_icon", "HumanTheif"},
			{"_item_name", "HumanThiefUpgrade"}
			};
		// The UpgradeBaseclass is built last, after _data is complete, so it sees every key listed
		// above.
		_base_class = new UpgradeBaseclass(typeof(HumanThiefUpgradeBase), _data);
	}
	
	public HumanThiefUpgradeBase() {
	}
}
