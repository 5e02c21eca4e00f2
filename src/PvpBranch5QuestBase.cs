/*
 * Defines an EventQuestBase quest in pvp_branch with a "produce" goal on unit10 and the values 4
 * and 1, rewarding 1 gold and 20 experience. It has two prerequisites, PvpBranch52Quest and
 * UpgradeBranch11Quest.
 */
using System.Collections;

public class PvpBranch5QuestBase : EventQuestBase
{
    /// <summary>
    /// _super_class names EventQuestBase to match the declared parent, and the icon path holds a
    /// {0} format item, so it is incomplete until formatted.
    /// </summary>
    private static Hashtable _data = new Hashtable()
		{
			{"_id", 143},
			{"_name", "quest_name_pvp_branch_5"},
			{"_super_class", "EventQuestBase"},
			{"_icon", "images/quests/{0}/unit10.png"},
			{"_description", "quest_description_pvp_branch_5"},
			{"_type", Type.branch_quest},
			{"_goals", new []{new QuestGoal("produce", "unit10", 4, 1)}},
			{"_rewards", new RewardData(new Hashtable()
				{
					{"complete", new RewardAction(new [] {new RewardRoll(0, new [] {new RewardItem("gold", 1), new RewardItem("exp", 20)})})}
				})
			},
			{"_group", "pvp_branch"},
			{"_text", "quest_text_pvp_branch_5"},
			{"_require", new [] {"PvpBranch52Quest", "UpgradeBranch11Quest"}},
			{"_item_name", "PvpBranch5Quest"}
		};
		
    public static QuestBaseclass _base_class = new QuestBaseclass(typeof(PvpBranch5QuestBase), _data);	
	
	public override QuestBaseclass base_class { get {return _base_class;} }	
}
