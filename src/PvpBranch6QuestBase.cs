/*
 * Sets up a pvp_branch event quest with a "produce" goal on unit1 and the values 10 and 2, paying
 * 2 gold and 40 experience. It comes after PvpBranch5Quest, whose _item_name matches that string.
 */
using System.Collections;

public class PvpBranch6QuestBase : EventQuestBase
{
    /// <summary>
    /// The {0} in the icon path is a format slot, not a folder name.
    /// </summary>
    private static Hashtable _data = new Hashtable()
		{
			{"_id", 144},
			{"_name", "quest_name_pvp_branch_6"},
			{"_super_class", "EventQuestBase"},
			{"_icon", "images/quests/{0}/unit1.png"},
			{"_description", "quest_description_pvp_branch_6"},
			{"_type", Type.branch_quest},
			{"_goals", new []{new QuestGoal("produce", "unit1", 10, 2)}},
			{"_rewards", new RewardData(new Hashtable()
				{
					{"complete", new RewardAction(new [] {new RewardRoll(0, new [] {new RewardItem("gold", 2), new RewardItem("exp", 40)})})}
				})
			},
			{"_group", "pvp_branch"},
			{"_text", "quest_text_pvp_branch_6"},
			{"_require", new [] {"PvpBranch5Quest"}},
			{"_item_name", "PvpBranch6Quest"}
		};
		
    public static QuestBaseclass _base_class = new QuestBaseclass(typeof(PvpBranch6QuestBase), _data);	
	
	public override QuestBaseclass base_class { get {return _base_class;} }	
}
