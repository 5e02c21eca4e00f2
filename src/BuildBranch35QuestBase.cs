/*
 * Builds this quest's definition in the static constructor, which runs once before the type is
 * first used. The values go into a Hashtable, which is saved in _data and wrapped with the type in
 * a QuestBaseclass. Every instance returns that object from base_class. This quest lists two
 * requirements.
 */
using System.Collections;

public class BuildBranch35QuestBase : QuestBase
{
	private static global::System.Collections.Hashtable _data;

	public static QuestBaseclass _base_class;

	public override QuestBaseclass base_class
	{
		get
		{
			return BuildBranch35QuestBase._base_class;
		}
	}

	public BuildBranch35QuestBase()
	{
	}

	static BuildBranch35QuestBase()
	{
		Hashtable data = new Hashtable();
		data.Add("_id", 234);
		data.Add("_name", "quest_name_build_branch_35");
		data.Add("_super_class", "QuestBase");
		data.Add("_icon", "images/quests/{0}/extractor.png");
		data.Add("_description", "quest_description_build_branch_35");
		data.Add("_type", 1);
		data.Add("_goals", new QuestGoal[]
		{
			new QuestGoal("upgrade", "extractor", 7, 3)
		});
		// rewardsTarget shares its reference with data, so _rewards ends up in data.
		Hashtable rewardsTarget = data;
		string rewardsKey = "_rewards";
		Hashtable hashtable = new Hashtable();
		hashtable.Add("complete", new RewardAction(new RewardRoll[]
		{
			new RewardRoll(0, new RewardItem[]
			{
				new RewardItem("gold", 3, 0, 0),
				new RewardItem("exp", 300, 0, 0)
			})
		}));
		rewardsTarget.Add(rewardsKey, new RewardData(hashtable));
		data.Add("_group", "build_branch");
		data.Add("_text", "quest_text_build_branch_35");
		// BuildBranch34Quest is the _item_name set by BuildBranch34QuestBase; the second entry,
		// UpgradeBranch69Quest, comes from outside this branch's naming.
		data.Add("_require", new string[]
		{
			"BuildBranch34Quest",
			"UpgradeBranch69Quest"
		});
		data.Add("_item_name", "BuildBranch35Quest");
		BuildBranch35QuestBase._data = data;
		BuildBranch35QuestBase._base_class = new QuestBaseclass(typeof(BuildBranch35QuestBase), BuildBranch35QuestBase._data);
	}
}
