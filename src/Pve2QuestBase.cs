/*
 * Declares quest 44 in the "pve" group. It has one "pve" goal with target "36" and pays 30 gold
 * and 100 exp.
 */
using System.Collections;

public class Pve2QuestBase : QuestBase
{
	/// <summary>
	/// This table has the same keys as quest 43. Only the id, the text keys, the goal target, the
	/// reward amounts and "_item_name" differ.
	/// </summary>
	private static Hashtable _data = new Hashtable () {
		{"_id", 44},
		{"_name", "quest_name_pve2"},
		{"_super_class", "QuestBase"},
		{"_icon", "HumanExtractor"},
		{"_description", "quest_description_pve2"},
		{"_type",0},
		{"_goals", new QuestGoal[]{
			new QuestGoal("pve","36",1,0)
		}},
		{"_rewards", new RewardData(new Hashtable () {
			{"complete", new RewardAction(new RewardRoll[]{
				new RewardRoll(0, new RewardItem("gold",30,0,0),new RewardItem("exp",100,0,0))
			})},
		})},
		{"_group", "pve"},
		{"_item_name", "Pve2Quest"},
	};

	public override QuestBaseclass base_class {
		get { return _base_class; }
	}
	
	/// <summary>
	/// This relies on _data being declared first, because static fields initialize top to bottom.
	/// </summary>
	public static QuestBaseclass _base_class = new QuestBaseclass (typeof (Pve2QuestBase), _data);

	public Pve2QuestBase () :base (){}

}
