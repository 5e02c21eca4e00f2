/*
 * Static data for a guild quest in the pvp_branch group: produce unit9, reward 4 gold and 80 exp,
 * with PvpBranch22Quest in _require; PvpBranch24QuestBase requires this quest in turn.
 */
using System.Collections;

public class PvpBranch23QuestBase : EventQuestBase
{
		private static Hashtable _data = new Hashtable {
		{"_id", 159},
		{"_name", "quest_name_pvp_branch_23"},
		{"_super_class", "EventQuestBase"},
		{"_icon", "images/quests/{0}/unit9.png"},
		{"_description", "quest_description_pvp_branch_23"},
		{"_type", (int)QuestType.guild},
		{"_goals", new QuestGoal[] {
			 new QuestGoal("produce", "unit9", 2, 3),
		}},
		{"_rewards", new RewardData(new Hashtable{
			{"complete", new RewardAction(new[]{
				new RewardRoll(0, new []{
					new RewardItem("gold", 4 , 0 , 0),
					new RewardItem("exp", 80 , 0 , 0)
				}),
			})}
		})},
		{"_group", "pvp_branch"},
		{"_text", "quest_text_pvp_branch_23"},
		{"_require", new string[]{"PvpBranch22Quest"}},
		{"_item_name", "PvpBranch23Quest"},
	};

	public static QuestBaseclass _base_class = new QuestBaseclass(typeof(PvpBranch23QuestBase), _data);
	/// <summary>
	/// Every instance of this type returns the same static QuestBaseclass, so a change made through
	/// one is seen by all.
	/// </summary>
	public override QuestBaseclass base_class { get { return _base_class; } }
}
