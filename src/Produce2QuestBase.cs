/*
 * Declares a quest type as a static table: one "produce" goal with an empty target and arguments
 * 10000 and 0, and a "complete" reward of 5 gold and 100 exp. It belongs to group "produce" with
 * achievement keys for both platforms.
 */
using System.Collections;

public class Produce2QuestBase : EventQuestBase
{

    private static Hashtable _data = new Hashtable {
	{"_id",29},
	{"_name","quest_name_produce2"},
	{"_super_class","EventQuestBase"},
	{"_icon","HumanExtractor"},
	{"_description","quest_description_produce2"},
	{"_type",0},
	{"_goals",new []{
	new QuestGoal("produce",string.Empty,10000,0),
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
	{"_group","produce"},
	{"_android_id","ANDROID_ACHIEVEMENT_ID_032"},
	{"_ios_id","IOS_ACHIEVEMENT_ID_032"},
	{"_item_name","Produce2Quest"},
	};
    /// <summary>
    /// Stays after _data because static initializers run in text order, so the table is built
    /// before it is passed.
    /// </summary>
    public static QuestBaseclass _base_class = new QuestBaseclass(typeof(Produce2QuestBase), _data);

    /// <summary>
    /// All instances share the static object returned here.
    /// </summary>
    public override QuestBaseclass base_class {
        get { return _base_class; }
    }
}
