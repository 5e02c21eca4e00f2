/*
 * Defines quest 200 as static data: a Hashtable with a "donate" goal built with 10, a "gold" 3 and
 * "exp" 10 reward, the "assistent" group and achievement ids. It is wrapped once in a
 * QuestBaseclass shared through base_class.
 */
using System.Collections;

public class Assistent1QuestBase : EventQuestBase
{
	private static Hashtable _data;
	public static QuestBaseclass _base_class;
	static Assistent1QuestBase()
	{
		Hashtable rawDatas = new Hashtable();
		rawDatas.Add("_id", 200);
		// Assistent2 and Assistent3 use this same name key, so only the description key, id and
		// numbers set the three apart.
		rawDatas.Add("_name", "quest_name_assistent");
		rawDatas.Add("_super_class", "EventQuestBase");
		rawDatas.Add("_icon", "HumanExtractor");
		rawDatas.Add("_description", "quest_description_assistent1");
		rawDatas.Add("_type", 0);
		rawDatas.Add("_goals", new QuestGoal[1]
		{
			new QuestGoal("donate", string.Empty, 10)
		});
		Hashtable hashtable = new Hashtable();
		hashtable.Add("complete", new RewardAction(new RewardRoll(0, new RewardItem("gold", 3, 0, 0), new RewardItem("exp", 10))));
		rawDatas.Add("_rewards", new RewardData(hashtable));
		rawDatas.Add("_group", "assistent");
		rawDatas.Add("_android_id", "ANDROID_ACHIEVEMENT_ID_046");
		rawDatas.Add("_ios_id", "IOS_ACHIEVEMENT_ID_046");
		rawDatas.Add("_item_name", "Assistent1Quest");
		_data = rawDatas;
		_base_class = new QuestBaseclass(typeof(Assistent1QuestBase), _data);
	}

	public override QuestBaseclass base_class
	{
		get
		{
			return _base_class;
		}
	}
}
