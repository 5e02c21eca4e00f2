/*
 * Declares quest 139, which derives from QuestBase rather than EventQuestBase. Its "_super_class"
 * string says the same.
 */
using System.Collections;

public class PvpBranch1QuestBase : QuestBase
{
	/// <summary>
	/// Unlike the other branch quests, this goal is "inventory" on "unit1" rather than "produce".
	/// It pays 1 gold and 20 exp and requires "BuildBranch1Quest".
	/// </summary>
	private static Hashtable _data = new Hashtable () {
		{"_id", 139},
		{"_name", "quest_name_pvp_branch_1"},
		{"_super_class", "QuestBase"},
		{"_icon", "images/quests/{0}/unit1.png"},
		{"_description", "quest_description_pvp_branch_1"},
		{"_type",1},
		{"_goals", new QuestGoal[]{
			new QuestGoal("inventory","unit1",12,1)
		}},
		{"_rewards", new RewardData(new Hashtable () {
			{"complete", new RewardAction(new RewardRoll[]{
				new RewardRoll(0, new RewardItem("gold",1,0,0),new RewardItem("exp",20,0,0))
			})}
		})},
		{"_group", "pvp_branch"},
		{"_text", "quest_text_pvp_branch_1"},
		{"_require", new string[]{
			"BuildBranch1Quest",
		}},
		{"_item_name", "PvpBranch1Quest"},
	};

	public override QuestBaseclass base_class {
		get { return _base_class; }
	}
	
	/// <summary>
	/// This is built from _data, which is declared above it as textual initializer order requires.
	/// </summary>
	public static QuestBaseclass _base_class = new QuestBaseclass (typeof (PvpBranch1QuestBase), _data);

	public PvpBranch1QuestBase () :base (){}

}
