/*
 * Event quest 204, the second "gauss_turret" entry, is defined by a static Hashtable inside one
 * QuestBaseclass.
 */
using System.Collections;

public class GaussTurret2QuestBase : EventQuestBase
{
	/// <summary>
	/// It shares "_name" with quest 203 but has its own description, is also hidden, and has no
	/// platform achievement keys; 50 "turret4" destroyed pay 30 gold and 100 exp.
	/// </summary>
	private static Hashtable _data = new Hashtable
	{
        { "_id", 204 },
        { "_name", "quest_name_gauss_turret" },
        { "_super_class", "EventQuestBase" },
        { "_icon", "HumanExtractor" },
        { "_description", "quest_description_gauss_turret2" },
        { "_type", 0 },
        { "_goals", new QuestGoal[]
		{
			new QuestGoal("destroy", "turret4", 50, 0)
		} },
        { "_rewards", new RewardData(new Hashtable
		{
			{
				"complete", new RewardAction(new RewardRoll[]
				{
					new RewardRoll(0,new RewardItem[]{new RewardItem("gold",30 ),new RewardItem("exp",100 )})
				})
			}
		})},
        { "_hidden", true },
        { "_group", "gauss_turret" },
        { "_item_name", "GaussTurret2Quest" }
    };

	public static QuestBaseclass _base_class = new QuestBaseclass(typeof(GaussTurret2QuestBase),_data);
	/// <summary>
	/// Returns the static instance.
	/// </summary>
	public override QuestBaseclass base_class {get{ return _base_class;}} 
}
