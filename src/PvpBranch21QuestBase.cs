/*
 * Declares quest 157, which produces "unit3" with goal values 10 and 4 and pays 4 gold and 80 exp.
 */
using System.Collections;

public class PvpBranch21QuestBase : EventQuestBase
{
	/// <summary>
	/// "_require" names "PvpBranch55Quest", not branch 20. Its id, 157, is lower than branch 20's
	/// id of 163.
	/// </summary>
	private static Hashtable _data = new Hashtable () {
		{"_id", 157},
		{"_name", "quest_name_pvp_branch_21"},
		{"_super_class", "EventQuestBase"},
		{"_icon", "images/quests/{0}/unit3.png"},
		{"_description", "quest_description_pvp_branch_21"},
		{"_type",1},
		{"_goals", new QuestGoal[]{
			new QuestGoal("produce", "unit3",10,4)
		}},
		{"_rewards", new RewardData(new Hashtable () {
			{"complete", new RewardAction(new RewardRoll[]{
				new RewardRoll(0, new RewardItem("gold",4,0,0),new RewardItem("exp",80,0,0))
			})}
		})},
		{"_group", "pvp_branch"},
		{"_text", "quest_text_pvp_branch_21"},
		{"_require", new string[]{
			"PvpBranch55Quest",
		}},
		{"_item_name", "PvpBranch21Quest"},
	};

	public override QuestBaseclass base_class {
		get { return _base_class; }
	}
	
	/// <summary>
	/// This must stay below _data, or the static initializer would pass a null table.
	/// </summary>
	public static QuestBaseclass _base_class = new QuestBaseclass (typeof (PvpBranch21QuestBase), _data);

	public PvpBranch21QuestBase () :base (){}

}
