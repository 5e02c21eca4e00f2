/*
 * Holds the data for a pvp_branch side quest: one "pve" goal on "32", a completion reward of 50
 * gold and 500 experience, and PvpBranch32Quest as its only prerequisite.
 */
using System.Collections;

public class PvpBranch57QuestBase : QuestBase
{
    /// <summary>
    /// Entries are looked up by string key, so a misspelled key such as _require will not be caught
    /// by the compiler.
    /// </summary>
    private static Hashtable _data = new Hashtable()
		{
			{"_id", 241},
			{"_name", "quest_name_pvp_branch_57"},
			{"_super_class", "QuestBase"},
			{"_icon", "images/quests/pvp_icon.png"},
			{"_description", "quest_description_pvp_branch_57"},
			{"_type", Type.branch_quest},
			{"_goals", new []{new QuestGoal("pve", "32", 1)}},
			{"_rewards", new RewardData(new Hashtable()
				{
					{"complete", new RewardAction(new [] {new RewardRoll(0, new [] {new RewardItem("gold", 50), new RewardItem("exp", 500)})})}
				})
			},
			{"_group", "pvp_branch"},
			{"_text", "quest_text_pvp_branch_57"},
			{"_require", new [] {"PvpBranch32Quest"}},
			{"_item_name", "PvpBranch57Quest"}
		};
		
    public static QuestBaseclass _base_class = new QuestBaseclass(typeof(PvpBranch57QuestBase), _data);	
	
	public override QuestBaseclass base_class { get {return _base_class;} }	
}
