/*
 * Declares quest 39 with the same layout and group as quest 38. It swaps the goal to "upgrade" on
 * "factory" and raises the reward to 20 gold and 1500 exp.
 */
using System.Collections;

public class ProductionAccess3QuestBase : QuestBase
{
	/// <summary>
	/// The "_description" key and "_group" are the same as in quest 38. Only "_name", the goal, the
	/// achievement ids and the "_description_add" keys tell the two quests apart.
	/// </summary>
	private static Hashtable _data = new Hashtable () {
		{"_id", 39},
		{"_name", "quest_name_poduction_access3"},
		{"_super_class", "QuestBase"},
		{"_icon", "HumanExtractor"},
		{"_description", "quest_description_poduction_access"},
		{"_type",0},
		{"_goals", new QuestGoal[]{
			new QuestGoal("upgrade","factory",1,2)
		}},
		{"_rewards", new RewardData(new Hashtable () {
			{"complete", new RewardAction(new RewardRoll[]{
				new RewardRoll(0, new RewardItem("gold",20,0,0),new RewardItem("exp",1500,0,0))
			})},
		})},
		{"_group", "poduction_access"},
		{"_android_id", "ANDROID_ACHIEVEMENT_ID_012"},
		{"_description_add", new Hashtable () {
			{"human", "quest_description_human_add_poduction_access3"},
			{"gallar", "quest_description_gallar_add_poduction_access3"},
		}},
		{"_ios_id", "com.example.game.achiev_012"},
		{"_item_name", "ProductionAccess3Quest"},
	};

	public override QuestBaseclass base_class {
		get { return _base_class; }
	}
	
	public static QuestBaseclass _base_class = new QuestBaseclass (typeof (ProductionAccess3QuestBase), _data);

	public ProductionAccess3QuestBase () :base (){}

}
