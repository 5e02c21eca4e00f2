/// <summary>
/// Declares quest 178 as static data: a produce goal on "unit6" with a "complete" reward of 20 gold
/// and 400 exp, unlocked after PvpBranch43Quest.
/// </summary>
public class PvpBranch44QuestBase : EventQuestBase
{
	/// <summary>
	/// Holds one value for the whole type, so every PvpBranch44QuestBase instance reports the same
	/// QuestBaseclass through base_class.
	/// </summary>
	public static QuestBaseclass _base_class;

	public override QuestBaseclass base_class {
		get {
			return _base_class;
		}
	}

	/// <summary>
	/// Holds a single "complete" RewardAction containing one RewardRoll whose first argument is 0.
	/// </summary>
	private static System.Collections.Hashtable _data = new System.Collections.Hashtable () {
		{
			"_id",
			178
		},
		{
			"_name",
			"quest_name_pvp_branch_44"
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
			"quest_description_pvp_branch_44"
		},
		{
			"_type",
			1
		},
		{
			"_goals",
			new QuestGoal[] {
				new QuestGoal ("produce", "unit6", 3, 5)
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
			"quest_text_pvp_branch_44"
		},
		{
			"_require",
			new string[] {
				"PvpBranch43Quest"
			}
		},
		{
			"_item_name",
			"PvpBranch44Quest"
		}
	};

	static PvpBranch44QuestBase ()
	{
		_base_class = new QuestBaseclass (typeof(PvpBranch44QuestBase), _data);
	}
}
