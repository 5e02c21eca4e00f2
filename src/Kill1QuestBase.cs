/*
 * Declares a quest type as a static table: one "kill" goal with an empty target and arguments 1000
 * and 0, and a "complete" reward of 3 gold and 75 exp. It is in group "kill" and has Android and
 * iOS achievement keys.
 */
using System.Collections;

public class Kill1QuestBase : EventQuestBase
{

    private static Hashtable _data = new Hashtable {
	{"_id",25},
	{"_name","quest_name_kill1"},
	{"_super_class","EventQuestBase"},
	{"_icon","HumanExtractor"},
	{"_description","quest_description_kill1"},
	{"_type",0},
	{"_goals",new []{
	new QuestGoal("kill",string.Empty,1000,0),
	}},
	{"_rewards",new RewardData(new Hashtable {
	{"complete",new RewardAction(new []{
	new RewardRoll(0,new RewardItem[]{
	new RewardItem("gold",3,0,0),
	new RewardItem("exp",75,0,0),
	}),
	}
	)},
	}
	)},
	{"_group","kill"},
	{"_android_id","ANDROID_ACHIEVEMENT_ID_028"},
	{"_ios_id","IOS_ACHIEVEMENT_ID_028"},
	{"_item_name","Kill1Quest"},
	};
    /// <summary>
    /// Stays after _data because static fields initialize in text order, so the table exists when
    /// passed here.
    /// </summary>
    public static QuestBaseclass _base_class = new QuestBaseclass(typeof(Kill1QuestBase), _data);

    /// <summary>
    /// Every instance returns this single static object.
    /// </summary>
    public override QuestBaseclass base_class {
        get { return _base_class; }
    }
}
