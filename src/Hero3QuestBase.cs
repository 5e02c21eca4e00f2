/*
 * Derives from QuestBase. It builds a static table with one "upgrade_hero" goal, with an empty
 * target and arguments 1 and 50, and a "complete" reward of 30 gold and 3000 exp, in group "hero"
 * with achievement keys.
 */
using System.Collections;

public class Hero3QuestBase : QuestBase
{

    private static Hashtable _data = new Hashtable {
	{"_id",192},
	{"_name","quest_name_hero3"},
	{"_super_class","QuestBase"},
	{"_icon","HumanExtractor"},
	{"_description","quest_description_hero3"},
	{"_type",0},
	{"_goals",new []{
	new QuestGoal("upgrade_hero",string.Empty,1,50),
	}},
	{"_rewards",new RewardData(new Hashtable {
	{"complete",new RewardAction(new []{
	new RewardRoll(0,new RewardItem[]{
	new RewardItem("gold",30,0,0),
	new RewardItem("exp",3000,0,0),
	}),
	}
	)},
	}
	)},
	{"_group","hero"},
	{"_android_id","ANDROID_ACHIEVEMENT_ID_051"},
	{"_ios_id","IOS_ACHIEVEMENT_ID_051"},
	{"_item_name","Hero3Quest"},
	};
    /// <summary>
    /// Depends on _data being initialized first, which the text order of the static fields
    /// guarantees.
    /// </summary>
    public static QuestBaseclass _base_class = new QuestBaseclass(typeof(Hero3QuestBase), _data);

    /// <summary>
    /// Shared by all instances: each returns this static object.
    /// </summary>
    public override QuestBaseclass base_class {
        get { return _base_class; }
    }
}
