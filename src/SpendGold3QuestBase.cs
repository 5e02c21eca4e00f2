/*
 * Defines the third spend_gold achievement, a "spend" goal on gold of 1000 that pays 30 gold and
 * 2500 experience, the largest reward in its group.
 */
using System.Collections;

public class SpendGold3QuestBase : EventQuestBase
{
    /// <summary>
    /// Store identifiers live in _android_id and _ios_id, and neither this record nor the other
    /// spend_gold tiers carry a _require list.
    /// </summary>
    private static Hashtable _data = new Hashtable()
		{
			{"_id", 33},
			{"_name", "quest_name_spend_gold3"},
			{"_super_class", "EventQuestBase"},
			{"_icon", "HumanExtractor"},
			{"_description", "quest_description_spend_gold3"},
			{"_type", Type.achievement},
			{"_goals", new []{new QuestGoal("spend", "gold", 1000)}},
			{"_rewards", new RewardData(new Hashtable()
				{
					{"complete", new RewardAction(new [] {new RewardRoll(0, new [] {new RewardItem("gold", 30), new RewardItem("exp", 2500)})})}
				})
			},
			{"_group", "spend_gold"},
			{"_android_id", "ANDROID_ACHIEVEMENT_ID_036"},
			{"_ios_id", "IOS_ACHIEVEMENT_ID_036"},
			{"_item_name", "SpendGold3Quest"}
		};
		
    public static QuestBaseclass _base_class = new QuestBaseclass(typeof(SpendGold3QuestBase), _data);	
	
	public override QuestBaseclass base_class { get {return _base_class;} }	
}
