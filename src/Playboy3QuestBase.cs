/*
 * Declares a quest type as a static table: one "pve_stars" goal with an empty target and arguments
 * 156 and 0, and a "complete" reward of 20 gold and 1600 exp. It is in group "playboy" and carries
 * achievement keys for both platforms.
 */
using System.Collections;

public class Playboy3QuestBase : EventQuestBase
{

    private static Hashtable _data = new Hashtable {
	{"_id",48},
	{"_name","quest_name_playboy3"},
	{"_super_class","EventQuestBase"},
	{"_icon","HumanExtractor"},
	{"_description","quest_description_playboy3"},
	{"_type",0},
	{"_goals",new []{
	new QuestGoal("pve_stars",string.Empty,156,0),
	}},
	{"_rewards",new RewardData(new Hashtable {
	{"complete",new RewardAction(new []{
	new RewardRoll(0,new RewardItem[]{
	new RewardItem("gold",20,0,0),
	new RewardItem("exp",1600,0,0),
	}),
	}
	)},
	}
	)},
	{"_group","playboy"},
	{"_android_id","ANDROID_ACHIEVEMENT_ID_045"},
	{"_ios_id","IOS_ACHIEVEMENT_ID_045"},
	{"_item_name","Playboy3Quest"},
	};
    /// <summary>
    /// Placed after _data because static initializers run top to bottom; moving it earlier would
    /// pass null.
    /// </summary>
    public static QuestBaseclass _base_class = new QuestBaseclass(typeof(Playboy3QuestBase), _data);

    /// <summary>
    /// All instances return the one shared static object.
    /// </summary>
    public override QuestBaseclass base_class {
        get { return _base_class; }
    }
}
