/*
 * Holds the pvp_branch event quest for producing unit3 with the values 10 and 2. It rewards 2 gold
 * and 40 experience and requires PvpBranch7Quest.
 */
using System.Collections;

public class PvpBranch8QuestBase : EventQuestBase
{
    private static Hashtable _data = new Hashtable()
		{
			{"_id", 146},
			{"_name", "quest_name_pvp_branch_8"},
			{"_super_class", "EventQuestBase"},
			{"_icon", "images/quests/{0}/unit3.png"},
			{"_description", "quest_description_pvp_branch_8"},
			{"_type", Type.branch_quest},
			{"_goals", new []{new QuestGoal("produce", "unit3", 10, 2)}},
			{"_rewards", new RewardData(new Hashtable()
				{
					{"complete", new RewardAction(new [] {new RewardRoll(0, new [] {new RewardItem("gold", 2), new RewardItem("exp", 40)})})}
				})
			},
			{"_group", "pvp_branch"},
			{"_text", "quest_text_pvp_branch_8"},
			{"_require", new [] {"PvpBranch7Quest"}},
			{"_item_name", "PvpBranch8Quest"}
		};
		
    /// <summary>
    /// Each class keeps its own static pair of _data and _base_class, and nothing is shared with
    /// sibling quest classes.
    /// </summary>
    public static QuestBaseclass _base_class = new QuestBaseclass(typeof(PvpBranch8QuestBase), _data);	
	
	public override QuestBaseclass base_class { get {return _base_class;} }	
}
