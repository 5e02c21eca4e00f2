/*
 * Sets up a quest definition the first time the type is used. A Hashtable is filled under
 * underscore-prefixed keys, stored in _data, and wrapped with the type in a QuestBaseclass. Each
 * instance's base_class returns that one static object. This quest lists two requirements and sits
 * between BuildBranch2 and BuildBranch4.
 */
using System.Collections;

public class BuildBranch37QuestBase : QuestBase
{
	private static global::System.Collections.Hashtable _data;

	public static QuestBaseclass _base_class;

	public override QuestBaseclass base_class
	{
		get
		{
			return BuildBranch37QuestBase._base_class;
		}
	}

	public BuildBranch37QuestBase()
	{
	}

	static BuildBranch37QuestBase()
	{
		Hashtable data = new Hashtable();
		data.Add("_id", 245);
		data.Add("_name", "quest_name_build_branch_37");
		data.Add("_super_class", "QuestBase");
		data.Add("_icon", "images/quests/{0}/barraks.png");
		data.Add("_description", "quest_description_build_branch_37");
		data.Add("_type", 1);
		data.Add("_goals", new QuestGoal[]
		{
			new QuestGoal("upgrade", "barraks", 2, 1)
		});
		// rewardsTarget and data are the same Hashtable, so the _rewards entry lands in data.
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
		data.Add("_text", "quest_text_build_branch_37");
		// BuildBranch2Quest is the _item_name of BuildBranch2QuestBase, and BuildBranch4QuestBase
		// requires this quest's BuildBranch37Quest, which gives the order 2, then 37, then 4.
		data.Add("_require", new string[]
		{
			"BuildBranch2Quest",
			"UpgradeBranch2Quest"
		});
		data.Add("_item_name", "BuildBranch37Quest");
		BuildBranch37QuestBase._data = data;
		BuildBranch37QuestBase._base_class = new QuestBaseclass(typeof(BuildBranch37QuestBase), BuildBranch37QuestBase._data);
	}
}
