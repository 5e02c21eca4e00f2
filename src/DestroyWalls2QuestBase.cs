/*
 * Event quest 14 in the "wall_destroy" group is a static Hashtable packaged with its type in one
 * QuestBaseclass.
 */
using System.Collections;

public class DestroyWalls2QuestBase : EventQuestBase
{
	/// <summary>
	/// 100 walls pay 5 gold and 150 exp, against 3 gold and 20 exp for 10 walls in quest 13.
	/// </summary>
	private static Hashtable _data = new Hashtable
	{
        { "_id", 14 },
        { "_name", "quest_name_wall_destroy2" },
        { "_super_class", "EventQuestBase" },
        { "_icon", "HumanExtractor" },
        { "_description", "quest_description_wall_destroy2" },
        { "_type", 0 },
        { "_goals", new QuestGoal[]
		{
			new QuestGoal("destroy", "wall", 100, 0)
		} },
        { "_rewards", new RewardData(new Hashtable
		{
			{
				"complete", new RewardAction(new RewardRoll[]
				{
					new RewardRoll(0,new RewardItem[]{new RewardItem("gold",5 ),new RewardItem("exp",150 )})
				})
			}
		})},
        { "_group", "wall_destroy" },
        { "_android_id", "ANDROID_ACHIEVEMENT_ID_WALL_DESTROY_2" },
        { "_ios_id", "IOS_ACHIEVEMENT_ID_WALL_DESTROY_2" },
        { "_item_name", "DestroyWalls2Quest" }
    };

	/// <summary>
	/// Initialized after _data so the table is ready when the constructor receives it.
	/// </summary>
	public static QuestBaseclass _base_class = new QuestBaseclass(typeof(DestroyWalls2QuestBase),_data);
	public override QuestBaseclass base_class {get{ return _base_class;}} 
}
