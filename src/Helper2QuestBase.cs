/*
 * Declares a quest type as a static table: one "collect" goal on "friends_essence" with arguments
 * 1000000 and 0, and a "complete" reward of 5 gold and 100 exp. It is in group "helper" and holds
 * achievement keys for both platforms.
 */
using System.Collections;

public class Helper2QuestBase : EventQuestBase
{

    private static Hashtable _data = new Hashtable {
	{"_id",51},
	{"_name","quest_name_helper2"},
	{"_super_class","EventQuestBase"},
	{"_icon","HumanExtractor"},
	{"_description","quest_description_helper2"},
	{"_type",0},
	{"_goals",new []{
	new QuestGoal("collect","friends_essence",1000000,0),
	}},
	{"_rewards",new RewardData(new Hashtable {
	{"complete",new RewardAction(new []{
	new RewardRoll(0,new RewardItem[]{
	new RewardItem("gold",5,0,0),
	new RewardItem("exp",100,0,0),
	}),
	}
	)},
	}
	)},
	{"_group","helper"},
	{"_android_id","ANDROID_ACHIEVEMENT_ID_056"},
	{"_ios_id","IOS_ACHIEVEMENT_ID_056"},
	{"_item_name","Helper2Quest"},
	};
    /// <summary>
    /// Kept after _data because static fields initialize in text order, so _data is already built
    /// when it is passed here.
    /// </summary>
    public static QuestBaseclass _base_class = new QuestBaseclass(typeof(Helper2QuestBase), _data);

    /// <summary>
    /// Each instance returns the single static object built above.
    /// </summary>
    public override QuestBaseclass base_class {
        get { return _base_class; }
    }
}
