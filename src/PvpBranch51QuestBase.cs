/// <summary>
/// Defines quest 196, a "pve" quest derived from QuestBase and unlocked after PvpBranch1Quest.
/// PvpBranch3QuestBase requires its "_item_name".
/// </summary>
public class PvpBranch51QuestBase : QuestBase
{
	public static QuestBaseclass _base_class;

	public override QuestBaseclass base_class {
		get {
			return _base_class;
		}
	}

	/// <summary>
	/// The icon path here has no {0} placeholder, unlike the EventQuestBase quests. The goal's
	/// second argument is the string "3", and its final argument is 0.
	/// </summary>
	private static System.Collections.Hashtable _data = new System.Collections.Hashtable () {
		{
			"_id",
			196
		},
		{
			"_name",
			"quest_name_pvp_branch_51"
		},
		{
			"_super_class",
			"QuestBase"
		},
		{
			"_icon",
			"images/quests/pvp_icon.png"
		},
		{
			"_description",
			"quest_description_pvp_branch_51"
		},
		{
			"_type",
			1
		},
		{
			"_goals",
			new QuestGoal[] {
				new QuestGoal ("pve", "3", 1, 0)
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
			"quest_text_pvp_branch_51"
		},
		{
			"_require",
			new string[] {
				"PvpBranch1Quest"
			}
		},
		{
			"_item_name",
			"PvpBranch51Quest"
		}
	};

	/// <summary>
	/// Builds the shared QuestBaseclass once, from this type and the table.
	/// </summary>
	static PvpBranch51QuestBase ()
	{
		_base_class = new QuestBaseclass (typeof(PvpBranch51QuestBase), _data);
	}
}
