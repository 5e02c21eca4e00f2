/*
 * Event quest 34, the first of the "collect_garbage" group, is held as a static Hashtable and
 * wrapped with its type in a shared QuestBaseclass.
 */
using System.Collections;

public class CollectGarbage1QuestBase : EventQuestBase
{
	/// <summary>
	/// The "_super_class" string "EventQuestBase" repeats the declared base type. The goal asks for
	/// 5 garbage, and the "complete" roll pays 3 gold and 20 exp.
	/// </summary>
	private static Hashtable _data = new Hashtable
	{
        { "_id", 34 },
        { "_name", "quest_name_collect_garbage1" },
        { "_super_class", "EventQuestBase" },
        { "_icon", "HumanExtractor" },
        { "_description", "quest_description_collect_garbage1" },
        { "_type", 0 },
        { "_goals", new QuestGoal[]
		{
			new QuestGoal("collect", "garbage", 5, 0)
		} },
        { "_rewards", new RewardData(new Hashtable
		{
			{
				"complete", new RewardAction(new RewardRoll[]
				{
					new RewardRoll(0,new RewardItem[]{new RewardItem("gold",3 ),new RewardItem("exp",20 )})
				})
			}
		})},
        { "_group", "collect_garbage" },
        { "_android_id", "ANDROID_ACHIEVEMENT_ID_COLLECT_GARBAGE_1" },
        { "_ios_id", "IOS_ACHIEVEMENT_ID_COLLECT_GARBAGE_1" },
        { "_item_name", "CollectGarbage1Quest" }
    };

	public static QuestBaseclass _base_class = new QuestBaseclass(typeof(CollectGarbage1QuestBase),_data);
	/// <summary>
	/// One static instance is returned to every caller.
	/// </summary>
	public override QuestBaseclass base_class {get{ return _base_class;}} 
}
