/*
 * Declares a hidden quest on IFrameQuest with five goals, "od_friends" with argument 3 and
 * "od_group", "vk_menu", "vk_share" and "vk_like" with 1 each. Its "complete" reward holds 100
 * gold and no exp item, and it sits in group "iframe".
 */
using System.Collections;

public class IFrameQuestBase : IFrameQuest
{

    private static Hashtable _data = new Hashtable {
	{"_id",53},
	{"_name","special_quest_title"},
	{"_super_class","IFrameQuest"},
	{"_icon","HumanExtractor"},
	{"_description","special_quest_text"},
	{"_type",0},
	{"_goals",new []{
	new QuestGoal("od_friends",string.Empty,3,0),
	new QuestGoal("od_group",string.Empty,1,0),
	new QuestGoal("vk_menu",string.Empty,1,0),
	new QuestGoal("vk_share",string.Empty,1,0),
	new QuestGoal("vk_like",string.Empty,1,0),
	}},
	{"_rewards",new RewardData(new Hashtable {
	{"complete",new RewardAction(new []{
	new RewardRoll(0,new RewardItem[]{
	new RewardItem("gold",100,0,0),
	}),
	}
	)},
	}
	)},
	{"_hidden",true},
	{"_group","iframe"},
	{"_item_name","IFrameQuest"},
	};
    /// <summary>
    /// Must follow _data, because static fields initialize in text order and _data would otherwise
    /// be null when passed.
    /// </summary>
    public static QuestBaseclass _base_class = new QuestBaseclass(typeof(IFrameQuestBase), _data);

    /// <summary>
    /// Every instance returns the same static object.
    /// </summary>
    public override QuestBaseclass base_class {
        get { return _base_class; }
    }
}
