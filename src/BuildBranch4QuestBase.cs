/*
 * Fills one static Hashtable with this quest's fixed values when the type initializes, stores it
 * in _data, and wraps it with the type in a QuestBaseclass. Every instance reaches that single
 * shared object through base_class instead of holding its own copy of the data.
 */
using System.Collections;

public class BuildBranch4QuestBase : QuestBase
{
	private static global::System.Collections.Hashtable _data;

	public static QuestBaseclass _base_class;

	public override QuestBaseclass base_class
	{
		get
		{
			return BuildBranch4QuestBase._base_class;
		}
	}

	public BuildBranch4QuestBase()
	{
	}

	static BuildBranch4QuestBase()
	{
		Hashtable data = new Hashtable();
		data.Add("_id", 113);
		data.Add("_name", "quest_name_build_branch_4");
		data.Add("_super_class", "QuestBase");
		data.Add("_icon", "images/quests/{0}/storage.png");
		data.Add("_description", "quest_description_build_branch_4");
		data.Add("_type", 1);
		data.Add("_goals", new QuestGoal[]
		{
			new QuestGoal("upgrade", "storage", 2, 1)
		});
		// rewardsTarget and data are one Hashtable, so the _rewards entry goes into data.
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
		data.Add("_text", "quest_text_build_branch_4");
		// BuildBranch37Quest is the _item_name set by BuildBranch37QuestBase, which in turn
		// requires BuildBranch2Quest, so this quest comes after both of them.
		data.Add("_require", new string[]
		{
			"BuildBranch37Quest"
		});
		data.Add("_item_name", "BuildBranch4Quest");
		BuildBranch4QuestBase._data = data;
		BuildBranch4QuestBase._base_class = new QuestBaseclass(typeof(BuildBranch4QuestBase), BuildBranch4QuestBase._data);
	}
}
