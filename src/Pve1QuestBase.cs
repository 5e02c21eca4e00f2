/*
 * Declares quest 43 in the "pve" group. It has one "pve" goal with target "17" and pays 20 gold
 * and 20 exp on completion.
 */
using System.Collections;

public class Pve1QuestBase : QuestBase
{
	/// <summary>
	/// Unlike the production-access tables, this one has no achievement ids, "_description_add" or
	/// "_require" entries.
	/// </summary>
	private static Hashtable _data = new Hashtable () {
		{"_id", 43},
		{"_name", "quest_name_pve1"},
		{"_super_class", "QuestBase"},
		{"_icon", "HumanExtractor"},
		{"_description", "quest_description_pve1"},
		{"_type",0},
		{"_goals", new QuestGoal[]{
			new QuestGoal("pve","17",1,0)
		}},
		{"_rewards", new RewardData(new Hashtable () {
			{"complete", new RewardAction(new RewardRoll[]{
				new RewardRoll(0, new RewardItem("gold",20,0,0),new RewardItem("exp",20,0,0))
			})},
		})},
		{"_group", "pve"},
		{"_item_name", "Pve1Quest"},
	};

	public override QuestBaseclass base_class {
		get { return _base_class; }
	}
	
	/// <summary>
	/// This is built after _data by textual order, and every instance of this class returns this
	/// one object through base_class.
	/// </summary>
	public static QuestBaseclass _base_class = new QuestBaseclass (typeof (Pve1QuestBase), _data);

	public Pve1QuestBase () :base (){}

}
