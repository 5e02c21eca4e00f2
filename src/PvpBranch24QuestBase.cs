/*
 * One guild quest of the pvp_branch group kept as static data: produce unit5, reward 4 gold and 80
 * exp, after PvpBranch23Quest; the Hashtable feeds a single QuestBaseclass.
 */
using System.Collections;

public class PvpBranch24QuestBase : EventQuestBase
{
		/// <summary>
		/// Built once at type initialization; _item_name here is the string PvpBranch25QuestBase
		/// puts in its _require, so the two must match.
		/// </summary>
		private static Hashtable _data = new Hashtable {
		{"_id", 160},
		{"_name", "quest_name_pvp_branch_24"},
		{"_super_class", "EventQuestBase"},
		{"_icon", "images/quests/{0}/unit5.png"},
		{"_description", "quest_description_pvp_branch_24"},
		{"_type", (int)QuestType.guild},
		{"_goals", new QuestGoal[] {
			 new QuestGoal("produce", "unit5", 3, 3),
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
		{"_text", "quest_text_pvp_branch_24"},
		{"_require", new string[]{"PvpBranch23Quest"}},
		{"_item_name", "PvpBranch24Quest"},
	};

	public static QuestBaseclass _base_class = new QuestBaseclass(typeof(PvpBranch24QuestBase), _data);
	public override QuestBaseclass base_class { get { return _base_class; } }
}
