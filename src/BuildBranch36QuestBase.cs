/*
 * Creates one quest definition once per type. The static constructor fills a Hashtable, keeps it
 * in _data, and hands it together with the type to a new QuestBaseclass. The base_class property
 * returns that shared static object, so all instances see the same values.
 */
using System.Collections;

public class BuildBranch36QuestBase : QuestBase
{
	private static global::System.Collections.Hashtable _data;

	public static QuestBaseclass _base_class;

	public override QuestBaseclass base_class
	{
		get
		{
			return BuildBranch36QuestBase._base_class;
		}
	}

	public BuildBranch36QuestBase()
	{
	}

	static BuildBranch36QuestBase()
	{
		Hashtable data = new Hashtable();
		data.Add("_id", 238);
		data.Add("_name", "quest_name_build_branch_36");
		data.Add("_super_class", "QuestBase");
		data.Add("_icon", "images/quests/{0}/factory.png");
		data.Add("_description", "quest_description_build_branch_36");
		data.Add("_type", 1);
		data.Add("_goals", new QuestGoal[]
		{
			new QuestGoal("upgrade", "factory", 1, 1)
		});
		// rewardsTarget is only another name for data, so the Add below stores _rewards in data.
		Hashtable rewardsTarget = data;
		string rewardsKey = "_rewards";
		Hashtable hashtable = new Hashtable();
		hashtable.Add("complete", new RewardAction(new RewardRoll[]
		{
			new RewardRoll(0, new RewardItem[]
			{
				new RewardItem("gold", 1, 0, 0),
				new RewardItem("exp", 100, 0, 0)
			})
		}));
		rewardsTarget.Add(rewardsKey, new RewardData(hashtable));
		data.Add("_group", "build_branch");
		data.Add("_text", "quest_text_build_branch_36");
		// This quest follows BuildBranch16Quest rather than BuildBranch35Quest, so the number in a
		// quest's name does not place it in the chain.
		data.Add("_require", new string[]
		{
			"BuildBranch16Quest"
		});
		data.Add("_item_name", "BuildBranch36Quest");
		BuildBranch36QuestBase._data = data;
		BuildBranch36QuestBase._base_class = new QuestBaseclass(typeof(BuildBranch36QuestBase), BuildBranch36QuestBase._data);
	}
}
