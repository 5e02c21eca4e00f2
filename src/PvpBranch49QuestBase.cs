/// <summary>
/// Declares quest 183, the step before PvpBranch50QuestBase. That class derives from QuestBase
/// rather than EventQuestBase and requires this quest's "_item_name".
/// </summary>
public class PvpBranch49QuestBase : EventQuestBase
{
	public static QuestBaseclass _base_class;

	public override QuestBaseclass base_class {
		get {
			return _base_class;
		}
	}

	/// <summary>
	/// The "produce" goal is on "unit6", the same unit as PvpBranch44QuestBase, but ends in 6
	/// rather than 5. The reward is 10 gold and 200 exp.
	/// </summary>
	private static System.Collections.Hashtable _data = new System.Collections.Hashtable () {
		{
			"_id",
			183
		},
		{
			"_name",
			"quest_name_pvp_branch_49"
		},
		{
			"_super_class",
			"EventQuestBase"
		},
		{
			"_icon",
			"images/quests/{0}/unit6.png"
		},
		{
			"_description",
			"quest_description_pvp_branch_49"
		},
		{
			"_type",
			1
		},
		{
			"_goals",
			new QuestGoal[] {
				new QuestGoal ("produce", "unit6", 3, 6)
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
			"quest_text_pvp_branch_49"
		},
		{
			"_require",
			new string[] {
				"PvpBranch48Quest"
			}
		},
		{
			"_item_name",
			"PvpBranch49Quest"
		}
	};

	/// <summary>
	/// Passes this type and the table to QuestBaseclass once.
	/// </summary>
	static PvpBranch49QuestBase ()
	{
		_base_class = new QuestBaseclass (typeof(PvpBranch49QuestBase), _data);
	}
}
