/*
 * Declares quest 147, which produces "unit5" for 2 gold and 40 exp.
 */
using System.Collections;

public class PvpBranch11QuestBase : EventQuestBase
{
	/// <summary>
	/// The "_require" entry "PvpBranch10Quest" is the "_item_name" of quest 150. Ids do not follow
	/// branch numbers, since branch 11 has id 147 while branch 10 has id 150.
	/// </summary>
	private static Hashtable _data = new Hashtable () {
		{"_id", 147},
		{"_name", "quest_name_pvp_branch_11"},
		{"_super_class", "EventQuestBase"},
		{"_icon", "images/quests/{0}/unit5.png"},
		{"_description", "quest_description_pvp_branch_11"},
		{"_type",1},
		{"_goals", new QuestGoal[]{
			new QuestGoal("produce", "unit5",3,2)
		}},
		{"_rewards", new RewardData(new Hashtable () {
			{"complete", new RewardAction(new RewardRoll[]{
				new RewardRoll(0, new RewardItem("gold",2,0,0),new RewardItem("exp",40,0,0))
			})}
		})},
		{"_group", "pvp_branch"},
		{"_text", "quest_text_pvp_branch_11"},
		{"_require", new string[]{
			"PvpBranch10Quest",
		}},
		{"_item_name", "PvpBranch11Quest"},
	};

	public override QuestBaseclass base_class {
		get { return _base_class; }
	}
	
	/// <summary>
	/// This is built from _data, which must be declared above it because static initializers run in
	/// textual order.
	/// </summary>
	public static QuestBaseclass _base_class = new QuestBaseclass (typeof (PvpBranch11QuestBase), _data);

	public PvpBranch11QuestBase () :base (){}

}
