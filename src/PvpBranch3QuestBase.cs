/// <summary>
/// Holds quest 141 as a static key/value table that is turned into one QuestBaseclass when the type
/// is initialized; base_class on any instance returns that object.
/// </summary>
public class PvpBranch3QuestBase : EventQuestBase
{
	public static QuestBaseclass _base_class;

	public override QuestBaseclass base_class {
		get {
			return _base_class;
		}
	}

	/// <summary>
	/// "_require" has two entries: PvpBranch51Quest, which is the "_item_name" of
	/// PvpBranch51QuestBase, and UpgradeBranch80Quest. The "_icon" path contains a {0} placeholder.
	/// </summary>
	private static System.Collections.Hashtable _data = new System.Collections.Hashtable () {
		{
			"_id",
			141
		},
		{
			"_name",
			"quest_name_pvp_branch_3"
		},
		{
			"_super_class",
			"EventQuestBase"
		},
		{
			"_icon",
			"images/quests/{0}/hero.png"
		},
		{
			"_description",
			"quest_description_pvp_branch_3"
		},
		{
			"_type",
			1
		},
		{
			"_goals",
			new QuestGoal[] {
				new QuestGoal ("hero", "hero", 1, 1)
			}
		},
		{
			"_rewards",
			new RewardData (new System.Collections.Hashtable () {
				{
					"complete",
					new RewardAction (new RewardRoll[] {
						new RewardRoll (0, new RewardItem[] {
							new RewardItem ("gold", 1, 0, 0),
							new RewardItem ("exp", 20, 0, 0)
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
			"quest_text_pvp_branch_3"
		},
		{
			"_require",
			new string[] {
				"PvpBranch51Quest",
				"UpgradeBranch80Quest"
			}
		},
		{
			"_item_name",
			"PvpBranch3Quest"
		}
	};

	static PvpBranch3QuestBase ()
	{
		_base_class = new QuestBaseclass (typeof(PvpBranch3QuestBase), _data);
	}
}
