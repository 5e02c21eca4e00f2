/*
 * Defines a pvp_branch event quest with a "produce" goal on unit5 using the values 3 and 1. It
 * pays 2 gold and 40 experience and comes after PvpBranch8Quest.
 */
using System.Collections;

public class PvpBranch9QuestBase : EventQuestBase
{
    /// <summary>
    /// Produce goals pass four arguments where pve goals pass three; here the fourth value is 1.
    /// </summary>
    private static Hashtable _data = new Hashtable()
		{
			{"_id", 149},
			{"_name", "quest_name_pvp_branch_9"},
			{"_super_class", "EventQuestBase"},
			{"_icon", "images/quests/{0}/unit5.png"},
			{"_description", "quest_description_pvp_branch_9"},
			{"_type", Type.branch_quest},
			{"_goals", new []{new QuestGoal("produce", "unit5", 3, 1)}},
			{"_rewards", new RewardData(new Hashtable()
				{
					{"complete", new RewardAction(new [] {new RewardRoll(0, new [] {new RewardItem("gold", 2), new RewardItem("exp", 40)})})}
				})
			},
			{"_group", "pvp_branch"},
			{"_text", "quest_text_pvp_branch_9"},
			{"_require", new [] {"PvpBranch8Quest"}},
			{"_item_name", "PvpBranch9Quest"}
		};
		
    public static QuestBaseclass _base_class = new QuestBaseclass(typeof(PvpBranch9QuestBase), _data);	
	
	public override QuestBaseclass base_class { get {return _base_class;} }	
}
