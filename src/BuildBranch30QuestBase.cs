/*
 * Fills one static Hashtable with this quest's fixed values, stores it in _data, and wraps it with
 * the type in a QuestBaseclass. The static constructor does all of this once per type, and
 * base_class hands the result to every instance. This quest names two entries in _require.
 */
using System.Collections;

public class BuildBranch30QuestBase : QuestBase
{
	private static global::System.Collections.Hashtable _data;

	public static QuestBaseclass _base_class;

	public override QuestBaseclass base_class
	{
		get
		{
			return BuildBranch30QuestBase._base_class;
		}
	}

	public BuildBranch30QuestBase()
	{
	}

	static BuildBranch30QuestBase()
	{
		Hashtable data = new Hashtable();
		data.Add("_id", 229);
		data.Add("_name", "quest_name_build_branch_30");
		data.Add("_super_class", "QuestBase");
		data.Add("_icon", "images/quests/{0}/turret6.png");
		data.Add("_description", "quest_description_build_branch_30");
		data.Add("_type", 1);
		data.Add("_goals", new QuestGoal[]
		{
			new QuestGoal("upgrade", "turret6", 3, 1)
		});
		// rewardsTarget and data are the same Hashtable, so _rewards is written into data.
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
		data.Add("_text", "quest_text_build_branch_30");
		// BuildBranch29Quest is the _item_name stored by BuildBranch29QuestBase, whose _id is 138,
		// while this quest's _id is 229, so the ids do not follow the chain.
		data.Add("_require", new string[]
		{
			"BuildBranch29Quest",
			"UpgradeBranch48Quest"
		});
		data.Add("_item_name", "BuildBranch30Quest");
		BuildBranch30QuestBase._data = data;
		BuildBranch30QuestBase._base_class = new QuestBaseclass(typeof(BuildBranch30QuestBase), BuildBranch30QuestBase._data);
	}
}
