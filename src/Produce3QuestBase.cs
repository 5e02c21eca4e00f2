/*
 * Declares a quest type as a static table: one "produce" goal with an empty target and arguments
 * 200000 and 0, and a "complete" reward of 20 gold and 1200 exp. It is in group "produce" and
 * carries Android and iOS achievement keys.
 */
using System.Collections;

public class Produce3QuestBase : EventQuestBase
{

    private static Hashtable _data = new Hashtable {
	{"_id",30},
	{"_name","quest_name_produce3"},
	{"_super_class","EventQuestBase"},
	{"_icon","HumanExtractor"},
	{"_description","quest_description_produce3"},
	{"_type",0},
	{"_goals",new []{
	new QuestGoal("produce",string.Empty,200000,0),
	}},
	{"_rewards",new RewardData(new Hashtable {
	{"complete",new RewardAction(new []{
	new RewardRoll(0,new RewardItem[]{
	new RewardItem("gold",20,0,0),
	new RewardItem("exp",1200,0,0),
	}),
	}
	)},
	}
	)},
	{"_group","produce"},
	{"_android_id","ANDROID_ACHIEVEMENT_ID_033"},
	{"_ios_id","IOS_ACHIEVEMENT_ID_033"},
	{"_item_name","Produce3Quest"},
	};
    /// <summary>
    /// Must remain below _data, since static fields initialize top to bottom and _data would
    /// otherwise be null here.
    /// </summary>
    public static QuestBaseclass _base_class = new QuestBaseclass(typeof(Produce3QuestBase), _data);

    /// <summary>
    /// Every instance returns the same shared static object.
    /// </summary>
    public override QuestBaseclass base_class {
        get { return _base_class; }
    }
}
