/// <summary>
/// Configures quest 175 in the pvp_branch group. The static constructor passes the static table and
/// this type to QuestBaseclass, and base_class exposes the result. The quest unlocks after
/// PvpBranch40Quest.
/// </summary>
public class PvpBranch41QuestBase : EventQuestBase
{
	public static QuestBaseclass _base_class;

	public override QuestBaseclass base_class {
		get {
			return _base_class;
		}
	}

	/// <summary>
	/// Its reward of 12 gold and 240 exp is twice that of PvpBranch40QuestBase. The four QuestGoal
	/// arguments are passed exactly as written.
	/// </summary>
	private static System.Collections.Hashtable _data = new System.Collections.Hashtable () {
		{
			"_id",
			175
		},
		{
			"_name",
			"quest_name_pvp_branch_41"
		},
		{
			"_super_class",
			"EventQuestBase"
		},
		{
			"_icon",
			"images/quests/{0}/unit9.png"
		},
		{
			"_description",
			"quest_description_pvp_branch_41"
		},
		{
			"_type",
			1
		},
		{
			"_goals",
			new QuestGoal[] {
				new QuestGoal ("produce", "unit9", 2, 5)
			}
		},
		{
			"_rewards",
			new RewardData (new System.Collections.Hashtable () {
				{
					"complete",
					new RewardAction (new RewardRoll[] {
						new RewardRoll (0, new RewardItem[] {
							new RewardItem ("gold", 12, 0, 0),
							new RewardItem ("exp", 240, 0, 0)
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
			"quest_text_pvp_branch_41"
		},
		{
			"_require",
			new string[] {
				"PvpBranch40Quest"
			}
		},
		{
			"_item_name",
			"PvpBranch41Quest"
		}
	};

	static PvpBranch41QuestBase ()
	{
		_base_class = new QuestBaseclass (typeof(PvpBranch41QuestBase), _data);
	}
}
