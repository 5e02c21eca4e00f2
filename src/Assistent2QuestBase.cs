/*
 * Defines quest 201 in the "assistent" group as a static Hashtable: a "donate" goal built with 100
 * and a "gold" 5, "exp" 100 reward. The static constructor wraps it in one QuestBaseclass that
 * base_class returns for every instance.
 */
using System.Collections;

public class Assistent2QuestBase : EventQuestBase
{
	private static Hashtable _data;
	public static QuestBaseclass _base_class;
	static Assistent2QuestBase()
	{
		Hashtable rawDatas = new Hashtable();
		rawDatas.Add("_id", 201);
		rawDatas.Add("_name", "quest_name_assistent");
		rawDatas.Add("_super_class", "EventQuestBase");
		rawDatas.Add("_icon", "HumanExtractor");
		rawDatas.Add("_description", "quest_description_assistent2");
		rawDatas.Add("_type", 0);
		rawDatas.Add("_goals", new QuestGoal[1]
		{
			new QuestGoal("donate", string.Empty, 100)
		});
		// "complete" is the only key in the reward table, so the RewardData holds exactly one
		// RewardAction.
		Hashtable hashtable = new Hashtable();
		hashtable.Add("complete", new RewardAction(new RewardRoll(0, new RewardItem("gold", 5, 0, 0), new RewardItem("exp", 100))));
		rawDatas.Add("_rewards", new RewardData(hashtable));
		rawDatas.Add("_group", "assistent");
		rawDatas.Add("_android_id", "ANDROID_ACHIEVEMENT_ID_047");
		rawDatas.Add("_ios_id", "IOS_ACHIEVEMENT_ID_047");
		rawDatas.Add("_item_name", "Assistent2Quest");
		_data = rawDatas;
		_base_class = new QuestBaseclass(typeof(Assistent2QuestBase), _data);
	}

	public override QuestBaseclass base_class
	{
		get
		{
			return _base_class;
		}
	}
}
