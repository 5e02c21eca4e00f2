/*
 * Event quest 24, the last "defend_base" tier, is stored as a static Hashtable wrapped in a shared
 * QuestBaseclass.
 */
using System.Collections;

public class Defence3QuestBase : EventQuestBase
{
	/// <summary>
	/// A count of 1000 pays 20 gold and 1000 exp; the exp reward equals the count in this tier and
	/// in quest 23.
	/// </summary>
	private static Hashtable _data = new Hashtable
	{
        { "_id", 24 },
        { "_name", "quest_name_defend_base3" },
        { "_super_class", "EventQuestBase" },
        { "_icon", "HumanExtractor" },
        { "_description", "quest_description_defend_base3" },
        { "_type", 0 },
        { "_goals", new QuestGoal[]
		{
			new QuestGoal("defend_base", string.Empty, 1000, 0)
		} },
        { "_rewards", new RewardData(new Hashtable
		{
			{
				"complete", new RewardAction(new RewardRoll[]
				{
					new RewardRoll(0,new RewardItem[]{new RewardItem("gold",20 ),new RewardItem("exp",1000 )})
				})
			}
		})},
        { "_group", "defend_base" },
        { "_android_id", "ANDROID_ACHIEVEMENT_ID_DEFEND_BASE_3" },
        { "_ios_id", "IOS_ACHIEVEMENT_ID_DEFEND_BASE_3" },
        { "_item_name", "Defence3Quest" }
    };

	public static QuestBaseclass _base_class = new QuestBaseclass(typeof(Defence3QuestBase),_data);
	/// <summary>
	/// Returns the static object, which is shared by every instance of this class.
	/// </summary>
	public override QuestBaseclass base_class {get{ return _base_class;}} 
}
