/*
 * Declares quest 151, which produces "unit2" with goal values 10 and 3 and pays 3 gold and 60 exp.
 */
using System.Collections;

public class PvpBranch15QuestBase : EventQuestBase
{
	/// <summary>
	/// "_require" names "PvpBranch14Quest", which is quest 186. The icon path uses the same "{0}"
	/// slot as the other branch quests.
	/// </summary>
	private static Hashtable _data = new Hashtable () {
		{"_id", 151},
		{"_name", "quest_name_pvp_branch_15"},
		{"_super_class", "EventQuestBase"},
		{"_icon", "images/quests/{0}/unit2.png"},
		{"_description", "quest_description_pvp_branch_15"},
		{"_type",1},
		{"_goals", new QuestGoal[]{
			new QuestGoal("produce", "unit2",10,3)
		}},
		{"_rewards", new RewardData(new Hashtable () {
			{"complete", new RewardAction(new RewardRoll[]{
				new RewardRoll(0, new RewardItem("gold",3,0,0),new RewardItem("exp",60,0,0))
			})}
		})},
		{"_group", "pvp_branch"},
		{"_text", "quest_text_pvp_branch_15"},
		{"_require", new string[]{
			"PvpBranch14Quest",
		}},
		{"_item_name", "PvpBranch15Quest"},
	};

	public override QuestBaseclass base_class {
		get { return _base_class; }
	}
	
	/// <summary>
	/// This is initialized after _data by textual order, and base_class returns it for every
	/// instance.
	/// </summary>
	public static QuestBaseclass _base_class = new QuestBaseclass (typeof (PvpBranch15QuestBase), _data);

	public PvpBranch15QuestBase () :base (){}

}
