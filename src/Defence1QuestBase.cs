/*
 * Event quest 22 opens the "defend_base" group; its settings sit in a static Hashtable wrapped in
 * a shared QuestBaseclass.
 */
using System.Collections;

public class Defence1QuestBase : EventQuestBase
{
	/// <summary>
	/// The goal passes string.Empty as its second argument where the other event quests name a
	/// target, with a count of 10; completion pays 3 gold and 10 exp.
	/// </summary>
	private static Hashtable _data = new Hashtable
	{
        { "_id", 22 },
        { "_name", "quest_name_defend_base1" },
        { "_super_class", "EventQuestBase" },
        { "_icon", "HumanExtractor" },
        { "_description", "quest_description_defend_base1" },
        { "_type", 0 },
        { "_goals", new QuestGoal[]
		{
			new QuestGoal("defend_base", string.Empty, 10, 0)
		} },
        { "_rewards", new RewardData(new Hashtable
		{
			{
				"complete", new RewardAction(new RewardRoll[]
				{
					new RewardRoll(0,new RewardItem[]{new RewardItem("gold",3 ),new RewardItem("exp",10 )})
				})
			}
		})},
        { "_group", "defend_base" },
        { "_android_id", "ANDROID_ACHIEVEMENT_ID_DEFEND_BASE_1" },
        { "_ios_id", "IOS_ACHIEVEMENT_ID_DEFEND_BASE_1" },
        { "_item_name", "Defence1Quest" }
    };

	public static QuestBaseclass _base_class = new QuestBaseclass(typeof(Defence1QuestBase),_data);
	/// <summary>
	/// Returns the static instance shared by all objects.
	/// </summary>
	public override QuestBaseclass base_class {get{ return _base_class;}} 
}
