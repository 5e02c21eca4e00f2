/*
 * Event quest 36, the last of the "collect_garbage" group, is kept as a static Hashtable wrapped
 * in one QuestBaseclass.
 */
using System.Collections;

public class CollectGarbage3QuestBase : EventQuestBase
{
	/// <summary>
	/// In the top tier, 500 garbage pays 20 gold and 500 exp, against 30 garbage for 5 gold and 100
	/// exp in quest 35.
	/// </summary>
	private static Hashtable _data = new Hashtable
	{
        { "_id", 36 },
        { "_name", "quest_name_collect_garbage3" },
        { "_super_class", "EventQuestBase" },
        { "_icon", "HumanExtractor" },
        { "_description", "quest_description_collect_garbage3" },
        { "_type", 0 },
        { "_goals", new QuestGoal[]
		{
			new QuestGoal("collect", "garbage", 500, 0)
		} },
        { "_rewards", new RewardData(new Hashtable
		{
			{
				"complete", new RewardAction(new RewardRoll[]
				{
					new RewardRoll(0,new RewardItem[]{new RewardItem("gold",20 ),new RewardItem("exp",500 )})
				})
			}
		})},
        { "_group", "collect_garbage" },
        { "_android_id", "ANDROID_ACHIEVEMENT_ID_COLLECT_GARBAGE_3" },
        { "_ios_id", "IOS_ACHIEVEMENT_ID_COLLECT_GARBAGE_3" },
        { "_item_name", "CollectGarbage3Quest" }
    };

	public static QuestBaseclass _base_class = new QuestBaseclass(typeof(CollectGarbage3QuestBase),_data);
	/// <summary>
	/// Every instance returns the same static QuestBaseclass, which was built once from _data.
	/// </summary>
	public override QuestBaseclass base_class {get{ return _base_class;}} 
}
