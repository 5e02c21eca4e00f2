/*
 * Event quest 203, hidden and in the "gauss_turret" group, is stored as a static Hashtable wrapped
 * in one QuestBaseclass.
 */
using System.Collections;

public class GaussTurret1QuestBase : EventQuestBase
{
	/// <summary>
	/// Unlike the collect, defence, hq and wall quests, it sets "_hidden" to true and gives an
	/// "_android_id" but no "_ios_id"; one "turret4" destroyed pays 5 gold and 10 exp.
	/// </summary>
	private static Hashtable _data = new Hashtable
	{
        { "_id", 203 },
        { "_name", "quest_name_gauss_turret" },
        { "_super_class", "EventQuestBase" },
        { "_icon", "HumanExtractor" },
        { "_description", "quest_description_gauss_turret1" },
        { "_type", 0 },
        { "_goals", new QuestGoal[]
		{
			new QuestGoal("destroy", "turret4", 1, 0)
		} },
        { "_rewards", new RewardData(new Hashtable
		{
			{
				"complete", new RewardAction(new RewardRoll[]
				{
					new RewardRoll(0,new RewardItem[]{new RewardItem("gold",5 ),new RewardItem("exp",10 )})
				})
			}
		})},
        { "_hidden", true },
        { "_group", "gauss_turret" },
        { "_android_id", "ANDROID_ACHIEVEMENT_ID_GAUSS_TURRET_1" },
        { "_item_name", "GaussTurret1Quest" }
    };

	public static QuestBaseclass _base_class = new QuestBaseclass(typeof(GaussTurret1QuestBase),_data);
	public override QuestBaseclass base_class {get{ return _base_class;}} 
}
