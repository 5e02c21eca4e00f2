/*
 * Declares a quest type as a static table: one "pve_stars" goal with an empty target and arguments
 * 5 and 0, and a "complete" reward of 3 gold and 10 exp. It sits in group "playboy" with
 * achievement keys for both platforms.
 */
using System.Collections;

public class Playboy1QuestBase : EventQuestBase
{

    private static Hashtable _data = new Hashtable {
	{"_id",46},
	{"_name","quest_name_playboy1"},
	{"_super_class","EventQuestBase"},
	{"_icon","HumanExtractor"},
	{"_description","quest_description_playboy1"},
	{"_type",0},
	{"_goals",new []{
	new QuestGoal("pve_stars",string.Empty,5,0),
	}},
	{"_rewards",new RewardData(new Hashtable {
	{"complete",new RewardAction(new []{
	new RewardRoll(0,new RewardItem[]{
	new RewardItem("gold",3,0,0),
	new RewardItem("exp",10,0,0),
	}),
	}
	)},
	}
	)},
	{"_group","playboy"},
	{"_android_id","ANDROID_ACHIEVEMENT_ID_043"},
	{"_ios_id","IOS_ACHIEVEMENT_ID_043"},
	{"_item_name","Playboy1Quest"},
	};
    /// <summary>
    /// Kept below _data because static initializers run in text order; above it, the constructor
    /// would receive null.
    /// </summary>
    public static QuestBaseclass _base_class = new QuestBaseclass(typeof(Playboy1QuestBase), _data);

    /// <summary>
    /// All instances share the static object returned here.
    /// </summary>
    public override QuestBaseclass base_class {
        get { return _base_class; }
    }
}
