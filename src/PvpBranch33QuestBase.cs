/*
 * Static data for a pvp_branch guild quest: produce unit4, reward 5 gold and 100 exp, wrapped once
 * in a QuestBaseclass and handed out by base_class.
 */
using System.Collections;

public class PvpBranch33QuestBase : EventQuestBase
{
		/// <summary>
		/// _require points to PvpBranch57Quest, not PvpBranch32Quest, while PvpBranch34QuestBase
		/// requires this quest's _item_name, so the chain jumps here.
		/// </summary>
		private static Hashtable _data = new Hashtable {
		{"_id", 167},
		{"_name", "quest_name_pvp_branch_33"},
		{"_super_class", "EventQuestBase"},
		{"_icon", "images/quests/{0}/unit4.png"},
		{"_description", "quest_description_pvp_branch_33"},
		{"_type", (int)QuestType.guild},
		{"_goals", new QuestGoal[] {
			 new QuestGoal("produce", "unit4", 2, 4),
		}},
		{"_rewards", new RewardData(new Hashtable{
			{"complete", new RewardAction(new[]{
				new RewardRoll(0, new []{
					new RewardItem("gold", 5 , 0 , 0),
					new RewardItem("exp", 100 , 0 , 0)
				}),
			})}
		})},
		{"_group", "pvp_branch"},
		{"_text", "quest_text_pvp_branch_33"},
		{"_require", new string[]{"PvpBranch57Quest"}},
		{"_item_name", "PvpBranch33Quest"},
	};

	public static QuestBaseclass _base_class = new QuestBaseclass(typeof(PvpBranch33QuestBase), _data);
	public override QuestBaseclass base_class { get { return _base_class; } }
}
