/*
 * Describes a pvp_branch side quest: a single "pve" goal on "48", 60 gold and 600 experience on
 * completion, with PvpBranch45Quest required.
 */
using System.Collections;

public class PvpBranch59QuestBase : QuestBase
{
    /// <summary>
    /// The reward table maps the "complete" key to a single roll, and both the gold and the
    /// experience items sit in that same roll.
    /// </summary>
    private static Hashtable _data = new Hashtable()
		{
			{"_id", 243},
			{"_name", "quest_name_pvp_branch_59"},
			{"_super_class", "QuestBase"},
			{"_icon", "images/quests/pvp_icon.png"},
			{"_description", "quest_description_pvp_branch_59"},
			{"_type", Type.branch_quest},
			{"_goals", new []{new QuestGoal("pve", "48", 1)}},
			{"_rewards", new RewardData(new Hashtable()
				{
					{"complete", new RewardAction(new [] {new RewardRoll(0, new [] {new RewardItem("gold", 60), new RewardItem("exp", 600)})})}
				})
			},
			{"_group", "pvp_branch"},
			{"_text", "quest_text_pvp_branch_59"},
			{"_require", new [] {"PvpBranch45Quest"}},
			{"_item_name", "PvpBranch59Quest"}
		};
		
    public static QuestBaseclass _base_class = new QuestBaseclass(typeof(PvpBranch59QuestBase), _data);	
	
	public override QuestBaseclass base_class { get {return _base_class;} }	
}
