/*
 * Declares a quest type as a static table: one "collect" goal on "friends_essence" with arguments
 * 100000000 and 0, and a "complete" reward of 20 gold and 2000 exp. It belongs to group "helper"
 * and has Android and iOS achievement keys.
 */
using System.Collections;

public class Helper3QuestBase : EventQuestBase
{

    private static Hashtable _data = new Hashtable {
	{"_id",52},
	{"_name","quest_name_helper3"},
	{"_super_class","EventQuestBase"},
	{"_icon","HumanExtractor"},
	{"_description","quest_description_helper3"},
	{"_type",0},
	{"_goals",new []{
	new QuestGoal("collect","friends_essence",100000000,0),
	}},
	{"_rewards",new RewardData(new Hashtable {
	{"complete",new RewardAction(new []{
	new RewardRoll(0,new RewardItem[]{
	new RewardItem("gold",20,0,0),
	new RewardItem("exp",2000,0,0),
	}),
	}
	)},
	}
	)},
	{"_group","helper"},
	{"_android_id","ANDROID_ACHIEVEMENT_ID_057"},
	{"_ios_id","IOS_ACHIEVEMENT_ID_057"},
	{"_item_name","Helper3Quest"},
	};
    /// <summary>
    /// Relies on _data being declared first, because static initializers run top to bottom and an
    /// earlier position would pass null.
    /// </summary>
    public static QuestBaseclass _base_class = new QuestBaseclass(typeof(Helper3QuestBase), _data);

    /// <summary>
    /// Every instance shares the static object returned here.
    /// </summary>
    public override QuestBaseclass base_class {
        get { return _base_class; }
    }
}
