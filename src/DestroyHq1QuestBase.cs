/*
 * Event quest 16 starts the "hq_destroy" group and is defined as a static Hashtable packaged into
 * one QuestBaseclass.
 */
using System.Collections;

public class DestroyHq1QuestBase : EventQuestBase
{
	/// <summary>
	/// The goal is QuestGoal("destroy", "hq", 10, 0), and completing it pays 5 gold and 30 exp in a
	/// single roll.
	/// </summary>
	private static Hashtable _data = new Hashtable
	{
        { "_id", 16 },
        { "_name", "quest_name_hq_destroy1" },
        { "_super_class", "EventQuestBase" },
        { "_icon", "HumanExtractor" },
        { "_description", "quest_description_hq_destroy1" },
        { "_type", 0 },
        { "_goals", new QuestGoal[]
		{
			new QuestGoal("destroy", "hq", 10, 0)
		} },
        { "_rewards", new RewardData(new Hashtable
		{
			{
				"complete", new RewardAction(new RewardRoll[]
				{
					new RewardRoll(0,new RewardItem[]{new RewardItem("gold",5 ),new RewardItem("exp",30 )})
				})
			}
		})},
        { "_group", "hq_destroy" },
        { "_android_id", "ANDROID_ACHIEVEMENT_ID_HQ_DESTROY_1" },
        { "_ios_id", "IOS_ACHIEVEMENT_ID_HQ_DESTROY_1" },
        { "_item_name", "DestroyHq1Quest" }
    };

	/// <summary>
	/// Declared after _data because static fields initialize in textual order.
	/// </summary>
	public static QuestBaseclass _base_class = new QuestBaseclass(typeof(DestroyHq1QuestBase),_data);
	public override QuestBaseclass base_class {get{ return _base_class;}} 
}
