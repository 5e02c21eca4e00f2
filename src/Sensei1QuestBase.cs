/*
 * Defines an achievement in the sensei group with a "win_training" goal of 1 and an empty target,
 * paying 10 gold and 100 experience.
 */
using System.Collections;

public class Sensei1QuestBase : EventQuestBase
{
    /// <summary>
    /// Unlike the spend and steal achievements, this record has no _android_id or _ios_id entries,
    /// and it has no _require list either.
    /// </summary>
    private static Hashtable _data = new Hashtable()
		{
			{"_id", 49},
			{"_name", "quest_name_sensei1"},
			{"_super_class", "EventQuestBase"},
			{"_icon", "HumanExtractor"},
			{"_description", "quest_description_sensei1"},
			{"_type", Type.achievement},
			{"_goals", new []{new QuestGoal("win_training", string.Empty, 1)}},
			{"_rewards", new RewardData(new Hashtable()
				{
					{"complete", new RewardAction(new [] {new RewardRoll(0, new [] {new RewardItem("gold", 10), new RewardItem("exp", 100)})})}
				})
			},
			{"_group", "sensei"},
			{"_item_name", "Sensei1Quest"}
		};
		
    public static QuestBaseclass _base_class = new QuestBaseclass(typeof(Sensei1QuestBase), _data);	
	
	public override QuestBaseclass base_class { get {return _base_class;} }	
}
