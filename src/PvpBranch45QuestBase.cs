/// <summary>
/// Sets up quest 179, the step after PvpBranch44Quest. It passes its key/value table and its own
/// type to QuestBaseclass once, when the type is first used.
/// </summary>
public class PvpBranch45QuestBase : EventQuestBase
{
	public static QuestBaseclass _base_class;

	public override QuestBaseclass base_class {
		// Returns type-wide state rather than per-instance state, so all instances of this class
		// see one QuestBaseclass.
		get {
			return _base_class;
		}
	}

	/// <summary>
	/// Its reward is the same as PvpBranch44QuestBase's: 20 gold and 400 exp.
	/// </summary>
	private static System.Collections.Hashtable _data = new System.Collections.Hashtable () {
		{
			"_id",
			179
		},
		{
			"_name",
			"quest_name_pvp_branch_45"
		},
		{
			"_super_class",
			"EventQuestBase"
		},
		{
			"_icon",
			"images/quests/{0}/unit8.png"
		},
		{
			"_description",
			"quest_description_pvp_branch_45"
		},
		{
			"_type",
			1
		},
		{
			"_goals",
			new QuestGoal[] {
				new QuestGoal ("produce", "unit8", 2, 3)
			}
		},
		{
			"_rewards",
			new RewardData (new System.Collections.Hashtable () {
				{
					"complete",
					new RewardAction (new RewardRoll[] {
						new RewardRoll (0, new RewardItem[] {
							new RewardItem ("gold", 20, 0, 0),
							new RewardItem ("exp", 400, 0, 0)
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
			"quest_text_pvp_branch_45"
		},
		{
			"_require",
			new string[] {
				"PvpBranch44Quest"
			}
		},
		{
			"_item_name",
			"PvpBranch45Quest"
		}
	};

	static PvpBranch45QuestBase ()
	{
		_base_class = new QuestBaseclass (typeof(PvpBranch45QuestBase), _data);
	}
}
