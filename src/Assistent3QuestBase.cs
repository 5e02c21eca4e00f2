/*
 * Defines quest 202, the last "assistent" entry, as static Hashtable data with a "donate" goal
 * built with 1000. The static constructor stores the table and builds one shared QuestBaseclass
 * from it for base_class.
 */
using System.Collections;

public class Assistent3QuestBase : EventQuestBase
{
	private static Hashtable _data;
	public static QuestBaseclass _base_class;
	static Assistent3QuestBase()
	{
		Hashtable rawDatas = new Hashtable();
		rawDatas.Add("_id", 202);
		rawDatas.Add("_name", "quest_name_assistent");
		rawDatas.Add("_super_class", "EventQuestBase");
		rawDatas.Add("_icon", "HumanExtractor");
		rawDatas.Add("_description", "quest_description_assistent3");
		rawDatas.Add("_type", 0);
		rawDatas.Add("_goals", new QuestGoal[1]
		{
			new QuestGoal("donate", string.Empty, 1000)
		});
		Hashtable hashtable = new Hashtable();
		// Here the "exp" item is 2000, twice the goal's 1000, whereas Assistent1 and Assistent2
		// give "exp" equal to their goal number.
		hashtable.Add("complete", new RewardAction(new RewardRoll(0, new RewardItem("gold", 20, 0, 0), new RewardItem("exp", 2000))));
		rawDatas.Add("_rewards", new RewardData(hashtable));
		rawDatas.Add("_group", "assistent");
		rawDatas.Add("_android_id", "ANDROID_ACHIEVEMENT_ID_048");
		rawDatas.Add("_ios_id", "IOS_ACHIEVEMENT_ID_048");
		rawDatas.Add("_item_name", "Assistent3Quest");
		_data = rawDatas;
		_base_class = new QuestBaseclass(typeof(Assistent3QuestBase), _data);
	}

	public override QuestBaseclass base_class
	{
		get
		{
			return _base_class;
		}
	}
}
