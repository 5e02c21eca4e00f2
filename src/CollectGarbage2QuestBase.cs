/*
 * Event quest 35 in the "collect_garbage" group is defined by a static settings table inside a
 * single QuestBaseclass.
 */
using System.Collections;

public class CollectGarbage2QuestBase : EventQuestBase
{
	/// <summary>
	/// This is the middle tier: the count rises from 5 to 30 and the reward from 3 gold and 20 exp
	/// to 5 gold and 100 exp; the platform achievement keys end in _2.
	/// </summary>
	private static Hashtable _data = new Hashtable
	{
        { "_id", 35 },
        { "_name", "quest_name_collect_garbage2" },
        { "_super_class", "EventQuestBase" },
        { "_icon", "HumanExtractor" },
        { "_description", "quest_description_collect_garbage2" },
        { "_type", 0 },
        { "_goals", new QuestGoal[]
		{
			new QuestGoal("collect", "garbage", 30, 0)
		} },
        { "_rewards", new RewardData(new Hashtable
		{
			{
				"complete", new RewardAction(new RewardRoll[]
				{
					new RewardRoll(0,new RewardItem[]{new RewardItem("gold",5 ),new RewardItem("exp",100 )})
				})
			}
		})},
        { "_group", "collect_garbage" },
        { "_android_id", "ANDROID_ACHIEVEMENT_ID_COLLECT_GARBAGE_2" },
        { "_ios_id", "IOS_ACHIEVEMENT_ID_COLLECT_GARBAGE_2" },
        { "_item_name", "CollectGarbage2Quest" }
    };

	/// <summary>
	/// Built after _data because static initializers run top to bottom.
	/// </summary>
	public static QuestBaseclass _base_class = new QuestBaseclass(typeof(CollectGarbage2QuestBase),_data);
	public override QuestBaseclass base_class {get{ return _base_class;}} 
}
