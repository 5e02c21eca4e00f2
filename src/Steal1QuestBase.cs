/*
 * Records the first steal achievement: a "steal" goal with an empty target and a value of 20000,
 * paying 5 gold and 30 experience. It carries Android and iOS achievement identifiers.
 */
using System.Collections;

public class Steal1QuestBase : EventQuestBase
{
    private static Hashtable _data = new Hashtable()
		{
			{"_id", 10},
			{"_name", "quest_name_steal1"},
			{"_super_class", "EventQuestBase"},
			{"_icon", "HumanExtractor"},
			{"_description", "quest_description_steal1"},
			{"_type", Type.achievement},
			{"_goals", new []{new QuestGoal("steal", string.Empty, 20000)}},
			{"_rewards", new RewardData(new Hashtable()
				{
					{"complete", new RewardAction(new [] {new RewardRoll(0, new [] {new RewardItem("gold", 5), new RewardItem("exp", 30)})})}
				})
			},
			{"_group", "steal"},
			{"_android_id", "ANDROID_ACHIEVEMENT_ID_013"},
			{"_ios_id", "IOS_ACHIEVEMENT_ID_013"},
			{"_item_name", "Steal1Quest"}
		};
		
    public static QuestBaseclass _base_class = new QuestBaseclass(typeof(Steal1QuestBase), _data);	
	
	/// <summary>
	/// Returns the shared static descriptor, so every Steal1QuestBase instance reports the same
	/// data.
	/// </summary>
	public override QuestBaseclass base_class { get {return _base_class;} }	
}
