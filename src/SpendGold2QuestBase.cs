/*
 * Holds the second spend_gold achievement: spend 600 gold for 10 gold and 200 experience, with its
 * own Android and iOS achievement identifiers.
 */
using System.Collections;

public class SpendGold2QuestBase : EventQuestBase
{
    /// <summary>
    /// The goal value 600 sits between tier one's 400 and tier three's 1000, and no _require entry
    /// orders the tiers.
    /// </summary>
    private static Hashtable _data = new Hashtable()
		{
			{"_id", 32},
			{"_name", "quest_name_spend_gold2"},
			{"_super_class", "EventQuestBase"},
			{"_icon", "HumanExtractor"},
			{"_description", "quest_description_spend_gold2"},
			{"_type", Type.achievement},
			{"_goals", new []{new QuestGoal("spend", "gold", 600)}},
			{"_rewards", new RewardData(new Hashtable()
				{
					{"complete", new RewardAction(new [] {new RewardRoll(0, new [] {new RewardItem("gold", 10), new RewardItem("exp", 200)})})}
				})
			},
			{"_group", "spend_gold"},
			{"_android_id", "ANDROID_ACHIEVEMENT_ID_035"},
			{"_ios_id", "IOS_ACHIEVEMENT_ID_035"},
			{"_item_name", "SpendGold2Quest"}
		};
		
    public static QuestBaseclass _base_class = new QuestBaseclass(typeof(SpendGold2QuestBase), _data);	
	
	public override QuestBaseclass base_class { get {return _base_class;} }	
}
