/*
 * Records a pvp_branch quest whose "win" goal has an empty target and a value of 1. It pays 3 gold
 * and 50 experience and requires PvpBranch3Quest.
 */
using System.Collections;

public class PvpBranch64QuestBase : EventQuestBase
{
    /// <summary>
    /// Unlike its siblings, this record carries _on_start_event naming "tutorial_pvp_task"; the key
    /// is read by name, so its spelling must match whatever reads it.
    /// </summary>
    private static Hashtable _data = new Hashtable()
		{
			{"_id", 244},
			{"_name", "quest_name_pvp_branch_64"},
			{"_super_class", "EventQuestBase"},
			{"_icon", "images/quests/pvp_icon.png"},
			{"_description", "quest_description_pvp_branch_64"},
			{"_type", Type.branch_quest},
			{"_goals", new []{new QuestGoal("win", string.Empty, 1)}},
			{"_rewards", new RewardData(new Hashtable()
				{
					{"complete", new RewardAction(new [] {new RewardRoll(0, new [] {new RewardItem("gold", 3), new RewardItem("exp", 50)})})}
				})
			},
			{"_group", "pvp_branch"},
			{"_text", "quest_text_pvp_branch_64"},
			{"_on_start_event", "tutorial_pvp_task"},
			{"_require", new [] {"PvpBranch3Quest"}},
			{"_item_name", "PvpBranch64Quest"}
		};
		
    public static QuestBaseclass _base_class = new QuestBaseclass(typeof(PvpBranch64QuestBase), _data);	
	
	public override QuestBaseclass base_class { get {return _base_class;} }	
}
