/*
 * Event quest 17 in the "hq_destroy" group is a static settings table wrapped with its type in one
 * QuestBaseclass.
 */
using System.Collections;

public class DestroyHq2QuestBase : EventQuestBase
{
	/// <summary>
	/// At ten times the count of quest 16, 100 "hq" destroyed pays 10 gold and 120 exp instead of 5
	/// and 30.
	/// </summary>
	private static Hashtable _data = new Hashtable
	{
        { "_id", 17 },
        { "_name", "quest_name_hq_destroy2" },
        { "_super_class", "EventQuestBase" },
        { "_icon", "HumanExtractor" },
        { "_description", "quest_description_hq_destroy2" },
        { "_type", 0 },
        { "_goals", new QuestGoal[]
		{
			new QuestGoal("destroy", "hq", 100, 0)
		} },
        { "_rewards", new RewardData(new Hashtable
		{
			{
				"complete", new RewardAction(new RewardRoll[]
				{
					new RewardRoll(0,new RewardItem[]{new RewardItem("gold",10 ),new RewardItem("exp",120 )})
				})
			}
		})},
        { "_group", "hq_destroy" },
        { "_android_id", "ANDROID_ACHIEVEMENT_ID_HQ_DESTROY_2" },
        { "_ios_id", "IOS_ACHIEVEMENT_ID_HQ_DESTROY_2" },
        { "_item_name", "DestroyHq2Quest" }
    };

	public static QuestBaseclass _base_class = new QuestBaseclass(typeof(DestroyHq2QuestBase),_data);
	/// <summary>
	/// All instances return this same static QuestBaseclass.
	/// </summary>
	public override QuestBaseclass base_class {get{ return _base_class;}} 
}
