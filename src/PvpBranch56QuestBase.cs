/*
 * Declares the static record for a pvp_branch side quest whose single "pve" goal targets "25".
 * Completing it pays 4 gold and 80 experience, and PvpBranch26Quest must come first.
 */
using System.Collections;

public class PvpBranch56QuestBase : QuestBase
{
    private static Hashtable _data = new Hashtable()
		{
			{"_id", 240},
			{"_name", "quest_name_pvp_branch_56"},
			{"_super_class", "QuestBase"},
			{"_icon", "images/quests/pvp_icon.png"},
			{"_description", "quest_description_pvp_branch_56"},
			{"_type", Type.branch_quest},
			{"_goals", new []{new QuestGoal("pve", "25", 1)}},
			{"_rewards", new RewardData(new Hashtable()
				{
					{"complete", new RewardAction(new [] {new RewardRoll(0, new [] {new RewardItem("gold", 4), new RewardItem("exp", 80)})})}
				})
			},
			{"_group", "pvp_branch"},
			{"_text", "quest_text_pvp_branch_56"},
			{"_require", new [] {"PvpBranch26Quest"}},
			{"_item_name", "PvpBranch56Quest"}
		};
		
    public static QuestBaseclass _base_class = new QuestBaseclass(typeof(PvpBranch56QuestBase), _data);	
	
	/// <summary>
	/// Every instance returns the one shared static descriptor, so the record is built once per
	/// type, not once per quest object.
	/// </summary>
	public override QuestBaseclass base_class { get {return _base_class;} }	
}
