/*
 * Declares a quest type as a static table: one "produce" goal with an empty target and arguments
 * 1000 and 0, and a "complete" reward of 3 gold and 20 exp. It is in group "produce" with Android
 * and iOS achievement keys.
 */
using System.Collections;

public class Produce1QuestBase : EventQuestBase
{

    private static Hashtable _data = new Hashtable {
	{"_id",28},
	{"_name","quest_name_produce1"},
	{"_super_class","EventQuestBase"},
	{"_icon","HumanExtractor"},
	{"_description","quest_description_produce1"},
	{"_type",0},
	{"_goals",new []{
	new QuestGoal("produce",string.Empty,1000,0),
	}},
	{"_rewards",new RewardData(new Hashtable {
	{"complete",new RewardAction(new []{
	new RewardRoll(0,new RewardItem[]{
	new RewardItem("gold",3,0,0),
	new RewardItem("exp",20,0,0),
	}),
	}
	)},
	}
	)},
	{"_group","produce"},
	{"_android_id","ANDROID_ACHIEVEMENT_ID_031"},
	{"_ios_id","IOS_ACHIEVEMENT_ID_031"},
	{"_item_name","Produce1Quest"},
	};
    /// <summary>
    /// Needs _data declared first, as static fields initialize in text order and an earlier
    /// position would pass null.
    /// </summary>
    public static QuestBaseclass _base_class = new QuestBaseclass(typeof(Produce1QuestBase), _data);

    /// <summary>
    /// Every instance returns this single static object.
    /// </summary>
    public override QuestBaseclass base_class {
        get { return _base_class; }
    }
}
