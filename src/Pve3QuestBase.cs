/*
 * Declares quest 45, the last of the "pve" trio shown. Its goal is "pve" with target "52", and it
 * pays 50 gold and 1200 exp.
 */
using System.Collections;

public class Pve3QuestBase : QuestBase
{
	/// <summary>
	/// The keys match quests 43 and 44, so code that reads these tables sees the same shape for all
	/// three pve quests.
	/// </summary>
	private static Hashtable _data = new Hashtable () {
		{"_id", 45},
		{"_name", "quest_name_pve3"},
		{"_super_class", "QuestBase"},
		{"_icon", "HumanExtractor"},
		{"_description", "quest_description_pve3"},
		{"_type",0},
		{"_goals", new QuestGoal[]{
			new QuestGoal("pve","52",1,0)
		}},
		{"_rewards", new RewardData(new Hashtable () {
			{"complete", new RewardAction(new RewardRoll[]{
				new RewardRoll(0, new RewardItem("gold",50,0,0),new RewardItem("exp",1200,0,0))
			})},
		})},
		{"_group", "pve"},
		{"_item_name", "Pve3Quest"},
	};

	public override QuestBaseclass base_class {
		get { return _base_class; }
	}
	
	/// <summary>
	/// This single static instance is what base_class hands back for every object of this class.
	/// </summary>
	public static QuestBaseclass _base_class = new QuestBaseclass (typeof (Pve3QuestBase), _data);

	public Pve3QuestBase () :base (){}

}
