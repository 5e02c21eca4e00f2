/*
 * Defines quest 194 as a static Hashtable of settings in the same form as Archaeologist1, with a
 * "use_relic" goal built with 100 and a reward of "gold" 5 and "exp" 100. The table is wrapped
 * once in a QuestBaseclass that base_class returns.
 */
using System.Collections;

public class Archaeologist2QuestBase : EventQuestBase
{
	private static Hashtable _data;
	public static QuestBaseclass _base_class;
	static Archaeologist2QuestBase()
	{
		Hashtable rawDatas = new Hashtable();
		rawDatas.Add("_id", 194);
		rawDatas.Add("_name", "quest_name_archaeologist2");
		rawDatas.Add("_super_class", "EventQuestBase");
		rawDatas.Add("_icon", "HumanExtractor");
		rawDatas.Add("_description", "quest_description_archaeologist2");
		rawDatas.Add("_type", 0);
		rawDatas.Add("_goals", new QuestGoal[1]
		{
			new QuestGoal("use_relic", string.Empty, 100)
		});
		Hashtable hashtable = new Hashtable();
		hashtable.Add("complete", new RewardAction(new RewardRoll(0, new RewardItem("gold", 5, 0, 0), new RewardItem("exp", 100))));
		rawDatas.Add("_rewards", new RewardData(hashtable));
		rawDatas.Add("_group", "archaeologist");
		rawDatas.Add("_android_id", "ANDROID_ACHIEVEMENT_ID_053");
		rawDatas.Add("_ios_id", "IOS_ACHIEVEMENT_ID_053");
		rawDatas.Add("_item_name", "Archaeologist2Quest");
		// The runtime runs this static constructor once, before the class is first used, so
		// _base_class is set before any base_class read.
		_data = rawDatas;
		_base_class = new QuestBaseclass(typeof(Archaeologist2QuestBase), _data);
	}

	public override QuestBaseclass base_class
	{
		get
		{
			return _base_class;
		}
	}
}
