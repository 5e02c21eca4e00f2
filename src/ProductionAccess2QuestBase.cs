/*
 * Declares quest 38 as a static settings table: one "upgrade" goal on "barraks", a 5 gold and 400
 * exp completion reward, text keys, achievement ids for each platform, and extra description keys
 * for "human" and "gallar". The table is wrapped once into the static QuestBaseclass that
 * base_class returns.
 */
using System.Collections;

public class ProductionAccess2QuestBase : QuestBase
{
	private static Hashtable _data = new Hashtable () {
		{"_id", 38},
		{"_name", "quest_name_poduction_access2"},
		{"_super_class", "QuestBase"},
		{"_icon", "HumanExtractor"},
		{"_description", "quest_description_poduction_access"},
		{"_type",0},
		{"_goals", new QuestGoal[]{
			new QuestGoal("upgrade","barraks",1,5)
		}},
		{"_rewards", new RewardData(new Hashtable () {
			{"complete", new RewardAction(new RewardRoll[]{
				new RewardRoll(0, new RewardItem("gold",5,0,0),new RewardItem("exp",400,0,0))
			})},
		})},
		{"_group", "poduction_access"},
		{"_android_id", "ANDROID_ACHIEVEMENT_ID_011"},
		{"_description_add", new Hashtable () {
			{"human", "quest_description_human_add_poduction_access2"},
			{"gallar", "quest_description_gallar_add_poduction_access2"},
		}},
		{"_ios_id", "com.example.game.achiev_011"},
		{"_item_name", "ProductionAccess2Quest"},
	};

	public override QuestBaseclass base_class {
		get { return _base_class; }
	}
	
	/// <summary>
	/// This must stay below _data. Static initializers run in textual order, so if it sat above
	/// _data the constructor would receive null.
	/// </summary>
	public static QuestBaseclass _base_class = new QuestBaseclass (typeof (ProductionAccess2QuestBase), _data);

	public ProductionAccess2QuestBase () :base (){}

}
