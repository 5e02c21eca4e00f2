/*
 * Declares quest 150 in the "pvp_branch" group, derived from EventQuestBase. It has one "produce"
 * goal on "unit4" and a 2 gold and 40 exp reward. It is gated by a "_require" list that names
 * other quests by their "_item_name" strings.
 */
using System.Collections;

public class PvpBranch10QuestBase : EventQuestBase
{
	private static Hashtable _data = new Hashtable () {
		{"_id", 150},
		{"_name", "quest_name_pvp_branch_10"},
		{"_super_class", "EventQuestBase"},
		{"_icon", "images/quests/{0}/unit4.png"},
		{"_description", "quest_description_pvp_branch_10"},
		{"_type",1},
		{"_goals", new QuestGoal[]{
			new QuestGoal("produce", "unit4",2,1)
		}},
		{"_rewards", new RewardData(new Hashtable () {
			{"complete", new RewardAction(new RewardRoll[]{
				new RewardRoll(0, new RewardItem("gold",2,0,0),new RewardItem("exp",40,0,0))
			})}
		})},
		{"_group", "pvp_branch"},
		{"_text", "quest_text_pvp_branch_10"},
		{"_require", new string[]{
			"PvpBranch53Quest",
			"UpgradeBranch19Quest",
		}},
		{"_item_name", "PvpBranch10Quest"},
	};

	public override QuestBaseclass base_class {
		get { return _base_class; }
	}
	
	public static QuestBaseclass _base_class = new QuestBaseclass (typeof (PvpBranch10QuestBase), _data);

	public PvpBranch10QuestBase () :base (){}

}
