/*
 * Defines the static record for a pvp_branch side quest with one "pve" goal targeting "21".
 * Completing it pays 20 gold and 400 experience, and it is unlocked after the record named
 * PvpBranch20Quest.
 */
using System.Collections;

public class PvpBranch55QuestBase : QuestBase
{
    private static Hashtable _data = new Hashtable()
		{
			{"_id", 239},
			{"_name", "quest_name_pvp_branch_55"},
			{"_super_class", "QuestBase"},
			{"_icon", "images/quests/pvp_icon.png"},
			{"_description", "quest_description_pvp_branch_55"},
			{"_type", Type.branch_quest},
			{"_goals", new []{new QuestGoal("pve", "21", 1)}},
			{"_rewards", new RewardData(new Hashtable()
				{
					{"complete", new RewardAction(new [] {new RewardRoll(0, new [] {new RewardItem("gold", 20), new RewardItem("exp", 400)})})}
				})
			},
			{"_group", "pvp_branch"},
			{"_text", "quest_text_pvp_branch_55"},
			{"_require", new [] {"PvpBranch20Quest"}},
			{"_item_name", "PvpBranch55Quest"}
		};
		
    /// <summary>
    /// Static initializers run in text order, so _data must stay above this line or the descriptor
    /// would be built from null.
    /// </summary>
    public static QuestBaseclass _base_class = new QuestBaseclass(typeof(PvpBranch55QuestBase), _data);	
	
	public override QuestBaseclass base_class { get {return _base_class;} }	
}
