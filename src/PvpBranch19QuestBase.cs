/*
 * Declares quest 162, which produces "unit1" with goal values 10 and 4 and pays 4 gold and 80 exp.
 */
using System.Collections;

public class PvpBranch19QuestBase : EventQuestBase
{
	/// <summary>
	/// "_require" names "PvpBranch18Quest", which is quest 154. Its goal differs from branch 14's
	/// "unit1" goal only in the last value, 4 against 3.
	/// </summary>
	private static Hashtable _data = new Hashtable () {
		{"_id", 162},
		{"_name", "quest_name_pvp_branch_19"},
		{"_super_class", "EventQuestBase"},
		{"_icon", "images/quests/{0}/unit1.png"},
		{"_description", "quest_description_pvp_branch_19"},
		{"_type",1},
		{"_goals", new QuestGoal[]{
			new QuestGoal("produce", "unit1",10,4)
		}},
		{"_rewards", new RewardData(new Hashtable () {
			{"complete", new RewardAction(new RewardRoll[]{
				new RewardRoll(0, new RewardItem("gold",4,0,0),new RewardItem("exp",80,0,0))
			})}
		})},
		{"_group", "pvp_branch"},
		{"_text", "quest_text_pvp_branch_19"},
		{"_require", new string[]{
			"PvpBranch18Quest",
		}},
		{"_item_name", "PvpBranch19Quest"},
	};

	public override QuestBaseclass base_class {
		get { return _base_class; }
	}
	
	/// <summary>
	/// This is the shared instance returned by base_class.
	/// </summary>
	public static QuestBaseclass _base_class = new QuestBaseclass (typeof (PvpBranch19QuestBase), _data);

	public PvpBranch19QuestBase () :base (){}

}
