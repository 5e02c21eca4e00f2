/*
 * Sets up a pvp_branch event quest whose "buy_relic" goal targets RayOfAncientsScroll once, paying
 * 1 gold and 20 experience. It follows PvpBranchBuyGold1Quest, forming a two-step shop chain after
 * PvpBranch2Quest.
 */
using System.Collections;

public class PvpBranchBuyRelic1QuestBase : EventQuestBase
{
    /// <summary>
    /// _item_name, PvpBranchBuyRelic1Quest, is the string that other records would list under
    /// _require in order to follow this one.
    /// </summary>
    private static Hashtable _data = new Hashtable()
		{
			{"_id", 247},
			{"_name", "quest_name_pvp_branch_buyrelic1"},
			{"_super_class", "EventQuestBase"},
			{"_icon", "images/quests/Shop/relic_ray_of_ancients.png"},
			{"_description", "quest_description_pvp_branch_buy_relic1"},
			{"_type", Type.branch_quest},
			{"_goals", new []{new QuestGoal("buy_relic", "RayOfAncientsScroll", 1)}},
			{"_rewards", new RewardData(new Hashtable()
				{
					{"complete", new RewardAction(new [] {new RewardRoll(0, new [] {new RewardItem("gold", 1), new RewardItem("exp", 20)})})}
				})
			},
			{"_group", "pvp_branch"},
			{"_text", "quest_text_pvp_branch_buy_relic_1"},
			{"_require", new [] {"PvpBranchBuyGold1Quest"}},
			{"_item_name", "PvpBranchBuyRelic1Quest"}
		};
		
    public static QuestBaseclass _base_class = new QuestBaseclass(typeof(PvpBranchBuyRelic1QuestBase), _data);	
	
	public override QuestBaseclass base_class { get {return _base_class;} }	
}
