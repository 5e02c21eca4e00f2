/*
 * Defines quest 193 as static data: the static constructor fills one Hashtable with its id, text
 * keys, icon, one "use_relic" goal, a reward and the Android and iOS achievement ids. It then
 * wraps that table in a QuestBaseclass, and every instance returns that one shared object through
 * base_class.
 */
using System.Collections;

public class Archaeologist1QuestBase : EventQuestBase
{
	private static Hashtable _data;
	public static QuestBaseclass _base_class;
	static Archaeologist1QuestBase()
	{
		Hashtable rawDatas = new Hashtable();
		// Hashtable.Add throws ArgumentException on a repeated key, so each key may be added only
		// once here.
		rawDatas.Add("_id", 193);
		rawDatas.Add("_name", "quest_name_archaeologist1");
		rawDatas.Add("_super_class", "EventQuestBase");
		rawDatas.Add("_icon", "HumanExtractor");
		rawDatas.Add("_description", "quest_description_archaeologist1");
		rawDatas.Add("_type", 0);
		rawDatas.Add("_goals", new QuestGoal[1]
		{
			new QuestGoal("use_relic", string.Empty, 10)
		});
		Hashtable hashtable = new Hashtable();
		hashtable.Add("complete", new RewardAction(new RewardRoll(0, new RewardItem("gold", 3, 0, 0), new RewardItem("exp", 10))));
		rawDatas.Add("_rewards", new RewardData(hashtable));
		rawDatas.Add("_group", "archaeologist");
		rawDatas.Add("_android_id", "ANDROID_ACHIEVEMENT_ID_052");
		rawDatas.Add("_ios_id", "IOS_ACHIEVEMENT_ID_052");
		rawDatas.Add("_item_name", "Archaeologist1Quest");
		_data = rawDatas;
		_base_class = new QuestBaseclass(typeof(Archaeologist1QuestBase), _data);
	}

	public override QuestBaseclass base_class
	{
		get
		{
			return _base_class;
		}
	}
}
