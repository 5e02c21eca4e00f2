/*
 * Static data for a pvp_branch guild quest: produce unit2, reward 5 gold and 100 exp, requiring
 * PvpBranch27Quest; PvpBranch29QuestBase requires this one in turn.
 */
using System.Collections;

public class PvpBranch28QuestBase : EventQuestBase
{
		private static Hashtable _data = new Hashtable {
		{"_id", 164},
		{"_name", "quest_name_pvp_branch_28"},
		{"_super_class", "EventQuestBase"},
		{"_icon", "images/quests/{0}/unit2.png"},
		{"_description", "quest_description_pvp_branch_28"},
		{"_type", (int)QuestType.guild},
		{"_goals", new QuestGoal[] {
			 new QuestGoal("produce", "unit2", 10, 5),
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
		{"_text", "quest_text_pvp_branch_28"},
		{"_require", new string[]{"PvpBranch27Quest"}},
		{"_item_name", "PvpBranch28Quest"},
	};

	/// <summary>
	/// Keep after _data: static initializers run in declaration order, and moving this above would
	/// pass null into QuestBaseclass.
	/// </summary>
	public static QuestBaseclass _base_class = new QuestBaseclass(typeof(PvpBranch28QuestBase), _data);
	public override QuestBaseclass base_class { get { return _base_class; } }
}
