/// <summary>
/// Defines quest 176 as constant data built into one shared QuestBaseclass, which base_class
/// returns for every instance of the type.
/// </summary>
public class PvpBranch42QuestBase : EventQuestBase
{
	public static QuestBaseclass _base_class;

	public override QuestBaseclass base_class {
		get {
			return _base_class;
		}
	}

	/// <summary>
	/// Hashtable values are typed object, and these mix ints, strings, arrays and reward objects,
	/// so whatever reads the table has to cast each value by its key. "_require" places this quest
	/// after PvpBranch41Quest.
	/// </summary>
	private static System.Collections.Hashtable _data = new System.Collections.Hashtable () {
		{
			"_id",
			176
		},
		{
			"_name",
			"quest_name_pvp_branch_42"
		},
		{
			"_super_class",
			"EventQuestBase"
		},
		{
			"_icon",
			"images/quests/{0}/unit5.png"
		},
		{
			"_description",
			"quest_description_pvp_branch_42"
		},
		{
			"_type",
			1
		},
		{
			"_goals",
			new QuestGoal[] {
				new QuestGoal ("produce", "unit5", 3, 5)
			}
		},
		{
			"_rewards",
			new RewardData (new System.Collections.Hashtable () {
				{
					"complete",
					new RewardAction (new RewardRoll[] {
						new RewardRoll (0, new RewardItem[] {
							new RewardItem ("gold", 6, 0, 0),
							new RewardItem ("exp", 120, 0, 0)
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
			"quest_text_pvp_branch_42"
		},
		{
			"_require",
			new string[] {
				"PvpBranch41Quest"
			}
		},
		{
			"_item_name",
			"PvpBranch42Quest"
		}
	};

	static PvpBranch42QuestBase ()
	{
		_base_class = new QuestBaseclass (typeof(PvpBranch42QuestBase), _data);
	}
}
