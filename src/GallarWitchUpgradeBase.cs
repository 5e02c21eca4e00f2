/*
 * Builds the Gallar witch upgrade's settings as a string-keyed Hashtable and wraps them, together
 * with this class's type, in an UpgradeBaseclass exposed through _base_class. The static
 * constructor runs once, before the first static member access, and fills _data before passing it
 * on. Unlike the human upgrade files, no _item_class or _shop_icon key is set.
 */
using System.Collections;

public class GallarWitchUpgradeBase
{
	public static UpgradeBaseclass _base_class;
	static Hashtable _data;

	static GallarWitchUpgradeBase ()
	{
		// The Hashtable initializer calls Add for each entry, so a key written twice throws and
		// the type fails to initialize. _stage_length and _stage_lengths are separate keys. Costs
		// run from create_0 to create_4, with money amounts of -50000 up to -4500000.
		_data = new Hashtable
		{
			{"_id", 10101},
			{"_name", "gallar_witch_upgrade"},
			{"_description", "gallar_witch_upgrade_desc"},
			{"_max_level", 6},
			{"_require_levels", new int[] {1,1,2,2,2,3,3,3,4,4,4,5,5,5,6,6,6,7,7}},
			{"_stage_lengths", new int[] {60,300,1800,4200,7200,12000,18000,25200,31800,43200,54000,64800,75000,82800,89400,99000,108000,120600,132000}},
			{"_costs", new RewardData(new Hashtable {
				{"create_0", new RewardAction(new RewardRoll[] {new RewardRoll(0, new RewardItem[] {new RewardItem("money", -50000, 0, 0)})})},
				{"create_1", new RewardAction(new RewardRoll[] {new RewardRoll(0, new RewardItem[] {new RewardItem("money", -150000, 0, 0)})})},
				{"create_2", new RewardAction(new RewardRoll[] {new RewardRoll(0, new RewardItem[] {new RewardItem("money", -500000, 0, 0)})})},
				{"create_3", new RewardAction(new RewardRoll[] {new RewardRoll(0, new RewardItem[] {new RewardItem("money", -1500000, 0, 0)})})},
				{"create_4", new RewardAction(new RewardRoll[] {new RewardRoll(0, new RewardItem[] {new RewardItem("money", -4500000, 0, 0)})})}
			})},
			
			{"_stage_length", new int[] {10800,11700,14400,20700,29700}},
			{"_item_name", "GallarWitchUpgrade"}
		};

		_base_class = new UpgradeBaseclass (typeof(GallarWitchUpgradeBase), _data);
	}

}
