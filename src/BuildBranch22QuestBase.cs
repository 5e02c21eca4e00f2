/*
 * Builds one quest definition once per type. The static constructor fills a Hashtable under
 * underscore-prefixed keys, stores it in _data, and then wraps it together with this type in a
 * QuestBaseclass. The base_class property of every instance returns that one static object, so all
 * instances share a single definition.
 */
using System.Collections;

public class BuildBranch22QuestBase : QuestBase
{
	private static global::System.Collections.Hashtable _data;

	public static QuestBaseclass _base_class;

	public override QuestBaseclass base_class
	{
		get
		{
			return BuildBranch22QuestBase._base_class;
		}
	}

	public BuildBranch22QuestBase()
	{
	}

	static BuildBranch22QuestBase()
	{
		Hashtable data = new Hashtable();
		data.Add("_id", 131);
		data.Add("_name", "quest_name_build_branch_22");
		data.Add("_super_class", "QuestBase");
		data.Add("_icon", "images/quests/{0}/turret6.png");
		data.Add("_description", "quest_description_build_branch_22");
		data.Add("_type", 1);
		data.Add("_goals", new QuestGoal[]
		{
			new QuestGoal("upgrade", "turret6", 2, 1)
		});
		// rewardsTarget refers to the same Hashtable as data, so the _rewards entry added further
		// down ends up in data itself.
		Hashtable rewardsTarget = data;
		string rewardsKey = "_rewards";
		Hashtable hashtable = new Hashtable();
		hashtable.Add("complete", new RewardAction(new RewardRoll[]
		{
			new RewardRoll(0, new RewardItem[]
			{
				new RewardItem("gold", 2, 0, 0),
				new RewardItem("exp", 200, 0, 0)
			})
		}));
		rewardsTarget.Add(rewardsKey, new RewardData(hashtable));
		data.Add("_group", "build_branch");
		data.Add("_text", "quest_text_build_branch_22");
		data.Add("_require", new string[]
		{
			"BuildBranch21Quest"
		});
		data.Add("_item_name", "BuildBranch22Quest");
		// _data has to be assigned before the next line, because that line passes _data on; in the
		// reverse order it would pass null.
		BuildBranch22QuestBase._data = data;
		BuildBranch22QuestBase._base_class = new QuestBaseclass(typeof(BuildBranch22QuestBase), BuildBranch22QuestBase._data);
	}
}
