/*
 * Supplies a pvp_branch side quest with one "pve" goal on "39" and a completion payout of 6 gold
 * and 120 experience, listing PvpBranch38Quest as its prerequisite.
 */
using System.Collections;

public class PvpBranch58QuestBase : QuestBase
{
    private static Hashtable _data = new Hashtable()
		{
			{"_id", 242},
			{"_name", "quest_name_pvp_branch_58"},
			{"_super_class", "QuestBase"},
			{"_icon", "images/quests/pvp_icon.png"},
			{"_description", "quest_description_pvp_branch_58"},
			{"_type", Type.branch_quest},
			{"_goals", new []{new QuestGoal("pve", "39", 1)}},
			{"_rewards", new RewardData(new Hashtable()
				{
					{"complete", new RewardAction(new [] {new RewardRoll(0, new [] {new RewardItem("gold", 6), new RewardItem("exp", 120)})})}
				})
			},
			{"_group", "pvp_branch"},
			{"_text", "quest_text_pvp_branch_58"},
			{"_require", new [] {"PvpBranch38Quest"}},
			{"_item_name", "PvpBranch58Quest"}
		};
		
    /// <summary>
    /// The typeof argument ties this descriptor to its own class; copying the file for a new quest
    /// means changing it along with _id and _item_name.
    /// </summary>
    public static QuestBaseclass _base_class = new QuestBaseclass(typeof(PvpBranch58QuestBase), _data);	
	
	public override QuestBaseclass base_class { get {return _base_class;} }	
}
