/*
 * Holds one pvp_branch guild quest as static data: produce unit7, reward 10 gold and 200 exp,
 * wrapped in a single QuestBaseclass.
 */
using System.Collections;

public class PvpBranch34QuestBase : EventQuestBase
{
		/// <summary>
		/// Its reward is double that of PvpBranch33 and PvpBranch35 (5 gold, 100 exp); _require
		/// names PvpBranch33Quest.
		/// </summary>
		private static Hashtable _data = new Hashtable {
		{"_id", 168},
		{"_name", "quest_name_pvp_branch_34"},
		{"_super_class", "EventQuestBase"},
		{"_icon", "images/quests/{0}/unit7.png"},
		{"_description", "quest_description_pvp_branch_34"},
		{"_type", (int)QuestType.guild},
		{"_goals", new QuestGoal[] {
			 new QuestGoal("produce", "unit7", 2, 3),
		}},
		{"_rewards", new RewardData(new Hashtable{
			{"complete", new RewardAction(new[]{
				new RewardRoll(0, new []{
					new RewardItem("gold", 10 , 0 , 0),
					new RewardItem("exp", 200 , 0 , 0)
				}),
			})}
		})},
		{"_group", "pvp_branch"},
		{"_text", "quest_text_pvp_branch_34"},
		{"_require", new string[]{"PvpBranch33Quest"}},
		{"_item_name", "PvpBranch34Quest"},
	};

	/// <summary>
	/// Must follow _data, since static initializers run in text order.
	/// </summary>
	public static QuestBaseclass _base_class = new QuestBaseclass(typeof(PvpBranch34QuestBase), _data);
	public override QuestBaseclass base_class { get { return _base_class; } }
}
