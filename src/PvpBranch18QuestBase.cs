/*
 * Declares quest 154, which produces "unit9" and pays 6 gold and 120 exp, double the amounts of
 * the quests around it.
 */
using System.Collections;

public class PvpBranch18QuestBase : EventQuestBase
{
	/// <summary>
	/// This table has two "_require" entries: "PvpBranch17Quest" (quest 153) and
	/// "UpgradeBranch24Quest". Both are matched by "_item_name".
	/// </summary>
	private static Hashtable _data = new Hashtable () {
		{"_id", 154},
		{"_name", "quest_name_pvp_branch_18"},
		{"_super_class", "EventQuestBase"},
		{"_icon", "images/quests/{0}/unit9.png"},
		{"_description", "quest_description_pvp_branch_18"},
		{"_type",1},
		{"_goals", new QuestGoal[]{
			new QuestGoal("produce", "unit9",2,2)
		}},
		{"_rewards", new RewardData(new Hashtable () {
			{"complete", new RewardAction(new RewardRoll[]{
				new RewardRoll(0, new RewardItem("gold",6,0,0),new RewardItem("exp",120,0,0))
			})}
		})},
		{"_group", "pvp_branch"},
		{"_text", "quest_text_pvp_branch_18"},
		{"_require", new string[]{
			"PvpBranch17Quest",
			"UpgradeBranch24Quest",
		}},
		{"_item_name", "PvpBranch18Quest"},
	};

	public override QuestBaseclass base_class {
		get { return _base_class; }
	}
	
	/// <summary>
	/// This must stay below _data, since static initializers run in the order written.
	/// </summary>
	public static QuestBaseclass _base_class = new QuestBaseclass (typeof (PvpBranch18QuestBase), _data);

	public PvpBranch18QuestBase () :base (){}

}
