/// <summary>
/// Sets up quest 184, which follows PvpBranch49Quest. Unlike PvpBranch49QuestBase, it derives from
/// QuestBase, and its "_super_class" entry says "QuestBase" to match.
/// </summary>
public class PvpBranch50QuestBase : QuestBase
{
	public static QuestBaseclass _base_class;

	public override QuestBaseclass base_class {
		get {
			return _base_class;
		}
	}

	/// <summary>
	/// QuestBaseclass reads this table alongside typeof(PvpBranch50QuestBase). The goal is
	/// "produce" on "unit8", as in PvpBranch45QuestBase, with 4 instead of 3 as its last argument.
	/// </summary>
	private static System.Collections.Hashtable _data = new System.Collections.Hashtable () {
		{
			"_id",
			184
		},
		{
			"_name",
			"quest_name_pvp_branch_50"
		},
		{
			"_super_class",
			"QuestBase"
		},
		{
			"_icon",
			"images/quests/{0}/unit8.png"
		},
		{
			"_description",
			"quest_description_pvp_branch_50"
		},
		{
			"_type",
			1
		},
		{
			"_goals",
			new QuestGoal[] {
				new QuestGoal ("produce", "unit8", 2, 4)
			}
		},
		{
			"_rewards",
			new RewardData (new System.Collections.Hashtable () {
				{
					"complete",
					new RewardAction (new RewardRoll[] {
						new RewardRoll (0, new RewardItem[] {
							new RewardItem ("gold", 10, 0, 0),
							new RewardItem ("exp", 200, 0, 0)
						})
					})
				}
			})
		},
		{
			"_group",
			"pvp_branch"
		},
		{
			"_text",
			"quest_text_pvp_branch_50"
		},
		{
			"_require",
			new string[] {
				"PvpBranch49Quest"
			}
		},
		{
			"_item_name",
			"PvpBranch50Quest"
		}
	};

	static PvpBranch50QuestBase ()
	{
		_base_class = new QuestBaseclass (typeof(PvpBranch50QuestBase), _data);
	}
}
