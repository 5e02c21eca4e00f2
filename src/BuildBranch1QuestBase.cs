/*
 * Defines quest 110, the lowest id of the build-branch quests shown, as static data: an "upgrade"
 * goal on "extractor" built with 2 and 1, and a "gold" 1, "exp" 20 reward. It is wrapped once in a
 * QuestBaseclass shared through base_class.
 */
using System.Collections;

public class BuildBranch1QuestBase : QuestBase
{
	private static Hashtable _data;
	public static QuestBaseclass _base_class;
	static BuildBranch1QuestBase()
	{
		Hashtable rawDatas = new Hashtable();
		rawDatas.Add("_id", 110);
		rawDatas.Add("_name", "quest_name_build_branch_1");
		rawDatas.Add("_super_class", "QuestBase");
		rawDatas.Add("_icon", "images/quests/{0}/extractor.png");
		rawDatas.Add("_description", "quest_description_build_branch_1");
		rawDatas.Add("_type", 1);
		rawDatas.Add("_goals", new QuestGoal[1]
		{
			new QuestGoal("upgrade", "extractor", 2, 1)
		});
		Hashtable hashtable = new Hashtable();
		hashtable.Add("complete", new RewardAction(new RewardRoll(0, new RewardItem("gold", 1, 0, 0), new RewardItem("exp", 20))));
		rawDatas.Add("_rewards", new RewardData(hashtable));
		rawDatas.Add("_group", "build_branch");
		rawDatas.Add("_text", "quest_text_build_branch_1");
		// No "_require" key is added here, unlike the other build-branch quests, so this table
		// carries no prerequisite list.
		rawDatas.Add("_item_name", "BuildBranch1Quest");
		_data = rawDatas;
		_base_class = new QuestBaseclass(typeof(BuildBranch1QuestBase), _data);
	}

	public override QuestBaseclass base_class
	{
		get
		{
			return _base_class;
		}
	}
}
