/*
 * Keeps the pvp_branch guild quest that requires PvpBranch37Quest as static data: produce unit2,
 * reward 6 gold and 120 exp, in one QuestBaseclass.
 */
using System.Collections;

public class PvpBranch38QuestBase : EventQuestBase
{
		/// <summary>
		/// Built once when the type is initialized.
		/// </summary>
		private static Hashtable _data = new Hashtable {
		{"_id", 172},
		{"_name", "quest_name_pvp_branch_38"},
		{"_super_class", "EventQuestBase"},
		{"_icon", "images/quests/{0}/unit2.png"},
		{"_description", "quest_description_pvp_branch_38"},
		{"_type", (int)QuestType.guild},
		{"_goals", new QuestGoal[] {
			 new QuestGoal("produce", "unit2", 10, 6),
		}},
		{"_rewards", new RewardData(new Hashtable{
			{"complete", new RewardAction(new[]{
				new RewardRoll(0, new []{
					new RewardItem("gold", 6 , 0 , 0),
					new RewardItem("exp", 120 , 0 , 0)
				}),
			})}
		})},
		{"_group", "pvp_branch"},
		{"_text", "quest_text_pvp_branch_38"},
		{"_require", new string[]{"PvpBranch37Quest"}},
		{"_item_name", "PvpBranch38Quest"},
	};

	public static QuestBaseclass _base_class = new QuestBaseclass(typeof(PvpBranch38QuestBase), _data);
	/// <summary>
	/// Returns the shared static instance, so all PvpBranch38QuestBase objects see the same
	/// QuestBaseclass.
	/// </summary>
	public override QuestBaseclass base_class { get { return _base_class; } }
}
