/*
 * Defines the next link in the produce chain: unit2 with the values 10 and 2, 2 gold and 40
 * experience on completion, and PvpBranch6Quest as its prerequisite.
 */
using System.Collections;

public class PvpBranch7QuestBase : EventQuestBase
{
    private static Hashtable _data = new Hashtable()
		{
			{"_id", 145},
			{"_name", "quest_name_pvp_branch_7"},
			{"_super_class", "EventQuestBase"},
			{"_icon", "images/quests/{0}/unit2.png"},
			{"_description", "quest_description_pvp_branch_7"},
			{"_type", Type.branch_quest},
			{"_goals", new []{new QuestGoal("produce", "unit2", 10, 2)}},
			{"_rewards", new RewardData(new Hashtable()
				{
					{"complete", new RewardAction(new [] {new RewardRoll(0, new [] {new RewardItem("gold", 2), new RewardItem("exp", 40)})})}
				})
			},
			{"_group", "pvp_branch"},
			{"_text", "quest_text_pvp_branch_7"},
			{"_require", new [] {"PvpBranch6Quest"}},
			{"_item_name", "PvpBranch7Quest"}
		};
		
    /// <summary>
    /// The descriptor captures _data, which is already built because it is declared earlier;
    /// reordering these fields would pass null.
    /// </summary>
    public static QuestBaseclass _base_class = new QuestBaseclass(typeof(PvpBranch7QuestBase), _data);	
	
	public override QuestBaseclass base_class { get {return _base_class;} }	
}
