/*
 * Declares the first spend_gold achievement: a "spend" goal on gold of 400 that pays 5 gold and 80
 * experience. It is linked to store achievement identifiers for Android and iOS.
 */
using System.Collections;

public class SpendGold1QuestBase : EventQuestBase
{
    private static Hashtable _data = new Hashtable()
		{
			{"_id", 31},
			{"_name", "quest_name_spend_gold1"},
			{"_super_class", "EventQuestBase"},
			{"_icon", "HumanExtractor"},
			{"_description", "quest_description_spend_gold1"},
			{"_type", Type.achievement},
			{"_goals", new []{new QuestGoal("spend", "gold", 400)}},
			{"_rewards", new RewardData(new Hashtable()
				{
					{"complete", new RewardAction(new [] {new RewardRoll(0, new [] {new RewardItem("gold", 5), new RewardItem("exp", 80)})})}
				})
			},
			{"_group", "spend_gold"},
			{"_android_id", "ANDROID_ACHIEVEMENT_ID_034"},
			{"_ios_id", "IOS_ACHIEVEMENT_ID_034"},
			{"_item_name", "SpendGold1Quest"}
		};
		
    /// <summary>
    /// All three spend_gold tiers share this group; only the goal, reward, ids and keys differ
    /// between them.
    /// </summary>
    public static QuestBaseclass _base_class = new QuestBaseclass(typeof(SpendGold1QuestBase), _data);	
	
	public override QuestBaseclass base_class { get {return _base_class;} }	
}
