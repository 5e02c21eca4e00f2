/*
 * Declares a quest type as a static table: one "pve_stars" goal with an empty target and arguments
 * 50 and 0, and a "complete" reward of 10 gold and 120 exp. It belongs to group "playboy" with
 * Android and iOS achievement keys.
 */
using System.Collections;

public class Playboy2QuestBase : EventQuestBase
{

    private static Hashtable _data = new Hashtable {
	{"_id",47},
	{"_name","quest_name_playboy2"},
	{"_super_class","EventQuestBase"},
	{"_icon","HumanExtractor"},
	{"_description","quest_description_playboy2"},
	{"_type",0},
	{"_goals",new []{
	new QuestGoal("pve_stars",string.Empty,50,0),
	}},
	{"_rewards",new RewardData(new Hashtable {
	{"complete",new RewardAction(new []{
	new RewardRoll(0,new RewardItem[]{
	new RewardItem("gold",10,0,0),
	new RewardItem("exp",120,0,0),
	}),
	}
	)},
	}
	)},
	{"_group","playboy"},
	{"_android_id","ANDROID_ACHIEVEMENT_ID_044"},
	{"_ios_id","IOS_ACHIEVEMENT_ID_044"},
	{"_item_name","Playboy2Quest"},
	};
    /// <summary>
    /// Must follow _data, since static fields initialize in text order and _data would still be
    /// null otherwise.
    /// </summary>
    public static QuestBaseclass _base_class = new QuestBaseclass(typeof(Playboy2QuestBase), _data);

    /// <summary>
    /// Every instance returns this same static object.
    /// </summary>
    public override QuestBaseclass base_class {
        get { return _base_class; }
    }
}
