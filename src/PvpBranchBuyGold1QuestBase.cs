/*
 * Declares a pvp_branch event quest with a "buy_gold" goal on "gold" and the value 100, rewarding
 * 1 gold and 20 experience. It requires PvpBranch2Quest and is itself required by
 * PvpBranchBuyRelic1Quest.
 */
using System.Collections;

public class PvpBranchBuyGold1QuestBase : EventQuestBase
{
    /// <summary>
    /// Its icon comes from the Shop folder rather than from a {0}-formatted unit path.
    /// </summary>
    private static Hashtable _data = new Hashtable()
		{
			{"_id", 246},
			{"_name", "quest_name_pvp_branch_2"},
			{"_super_class", "EventQuestBase"},
			{"_icon", "images/quests/Shop/gold.png"},
			{"_description", "quest_description_pvp_branch_buy_gold1"},
			{"_type", Type.branch_quest},
			{"_goals", new []{new QuestGoal("buy_gold", "gold", 100)}},
			{"_rewards", new RewardData(new Hashtable()
				{
					{"complete", new RewardAction(new [] {new RewardRoll(0, new [] {new RewardItem("gold", 1), new RewardItem("exp", 20)})})}
				})
			},
			{"_group", "pvp_branch"},
			{"_text", "quest_text_pvp_branch_buy_gold_1"},
			{"_require", new [] {"PvpBranch2Quest"}},
			{"_item_name", "PvpBranchBuyGold1Quest"}
		};
		
    public static QuestBaseclass _base_class = new QuestBaseclass(typeof(PvpBranchBuyGold1QuestBase), _data);	
	
	public override QuestBaseclass base_class { get {return _base_class;} }	
}
