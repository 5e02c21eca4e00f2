/*
 * Builds a single quest definition once per type. The static constructor fills a keyed Hashtable,
 * keeps it in _data, and creates a QuestBaseclass from this type and that table. The overridden
 * base_class property returns the shared static object to every instance.
 */
using System.Collections;

public class BuildBranch3QuestBase : QuestBase
{
	private static global::System.Collections.Hashtable _data;

	public static QuestBaseclass _base_class;

	public override QuestBaseclass base_class
	{
		get
		{
			return BuildBranch3QuestBase._base_class;
		}
	}

	public BuildBranch3QuestBase()
	{
	}

	static BuildBranch3QuestBase()
	{
		Hashtable data = new Hashtable();
		data.Add("_id", 112);
		data.Add("_name", "quest_name_build_branch_3");
		data.Add("_super_class", "QuestBase");
		data.Add("_icon", "images/quests/{0}/clan_hall.png");
		data.Add("_description", "quest_description_build_branch_3");
		data.Add("_type", 1);
		data.Add("_goals", new QuestGoal[]
		{
			new QuestGoal("upgrade", "clan_hall", 1, 1)
		});
		// rewardsTarget refers to data itself, so _rewards is added to data and not to a separate
		// table.
		Hashtable rewardsTarget = data;
		string rewardsKey = "_rewards";
		Hashtable hashtable = new Hashtable();
		hashtable.Add("complete", new RewardAction(new RewardRoll[]
		{
			new RewardRoll(0, new RewardItem[]
			{
				new RewardItem("gold", 1, 0, 0),
				new RewardItem("exp", 20, 0, 0)
			})
		}));
		rewardsTarget.Add(rewardsKey, new RewardData(hashtable));
		data.Add("_group", "build_branch");
		data.Add("_text", "quest_text_build_branch_3");
		// Although this is quest 3, it lists BuildBranch7Quest, so a quest's name number gives no
		// order in the chain.
		data.Add("_require", new string[]
		{
			"BuildBranch7Quest"
		});
		data.Add("_item_name", "BuildBranch3Quest");
		BuildBranch3QuestBase._data = data;
		BuildBranch3QuestBase._base_class = new QuestBaseclass(typeof(BuildBranch3QuestBase), BuildBranch3QuestBase._data);
	}
}
