/*
 * Declares a quest type as a static table: one "kill" goal with an empty target and arguments
 * 10000 and 0, and a "complete" reward of 5 gold and 600 exp. It belongs to group "kill" with
 * achievement keys for both platforms.
 */
using System.Collections;

public class Kill2QuestBase : EventQuestBase
{

    private static Hashtable _data = new Hashtable {
	{"_id",26},
	{"_name","quest_name_kill2"},
	{"_super_class","EventQuestBase"},
	{"_icon","HumanExtractor"},
	{"_description","quest_description_kill2"},
	{"_type",0},
	{"_goals",new []{
	new QuestGoal("kill",string.Empty,10000,0),
	}},
	{"_rewards",new RewardData(new Hashtable {
	{"complete",new RewardAction(new []{
	new RewardRoll(0,new RewardItem[]{
	new RewardItem("gold",5,0,0),
	new RewardItem("exp",600,0,0),
	}),
	}
	)},
	}
	)},
	{"_group","kill"},
	{"_android_id","ANDROID_ACHIEVEMENT_ID_029"},
	{"_ios_id","IOS_ACHIEVEMENT_ID_029"},
	{"_item_name","Kill2Quest"},
	};
    /// <summary>
    /// Must come after _data; static initializers run in text order, so an earlier position would
    /// hand over null.
    /// </summary>
    public static QuestBaseclass _base_class = new QuestBaseclass(typeof(Kill2QuestBase), _data);

    /// <summary>
    /// All instances return the same shared object.
    /// </summary>
    public override QuestBaseclass base_class {
        get { return _base_class; }
    }
}
