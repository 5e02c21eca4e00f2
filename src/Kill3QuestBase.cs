/*
 * Declares a quest type as a static table: one "kill" goal with an empty target and arguments
 * 200000 and 0, and a "complete" reward of 20 gold and 2400 exp. It is in group "kill" with
 * Android and iOS achievement keys.
 */
using System.Collections;

public class Kill3QuestBase : EventQuestBase
{

    private static Hashtable _data = new Hashtable {
	{"_id",27},
	{"_name","quest_name_kill3"},
	{"_super_class","EventQuestBase"},
	{"_icon","HumanExtractor"},
	{"_description","quest_description_kill3"},
	{"_type",0},
	{"_goals",new []{
	new QuestGoal("kill",string.Empty,200000,0),
	}},
	{"_rewards",new RewardData(new Hashtable {
	{"complete",new RewardAction(new []{
	new RewardRoll(0,new RewardItem[]{
	new RewardItem("gold",20,0,0),
	new RewardItem("exp",2400,0,0),
	}),
	}
	)},
	}
	)},
	{"_group","kill"},
	{"_android_id","ANDROID_ACHIEVEMENT_ID_030"},
	{"_ios_id","IOS_ACHIEVEMENT_ID_030"},
	{"_item_name","Kill3Quest"},
	};
    /// <summary>
    /// Relies on _data being declared above it, since static fields initialize top to bottom and
    /// _data would otherwise still be null.
    /// </summary>
    public static QuestBaseclass _base_class = new QuestBaseclass(typeof(Kill3QuestBase), _data);

    /// <summary>
    /// Each instance returns this one static object.
    /// </summary>
    public override QuestBaseclass base_class {
        get { return _base_class; }
    }
}
