/*
 * Derives from QuestBase. It builds a static table with one "upgrade_hero" goal, with an empty
 * target and arguments 1 and 30, and a "complete" reward of 10 gold and 100 exp, in group "hero"
 * with achievement keys.
 */
using System.Collections;

public class Hero2QuestBase : QuestBase
{

    private static Hashtable _data = new Hashtable {
	{"_id",191},
	{"_name","quest_name_hero2"},
	{"_super_class","QuestBase"},
	{"_icon","HumanExtractor"},
	{"_description","quest_description_hero2"},
	{"_type",0},
	{"_goals",new []{
	new QuestGoal("upgrade_hero",string.Empty,1,30),
	}},
	{"_rewards",new RewardData(new Hashtable {
	{"complete",new RewardAction(new []{
	new RewardRoll(0,new RewardItem[]{
	new RewardItem("gold",10,0,0),
	new RewardItem("exp",100,0,0),
	}),
	}
	)},
	}
	)},
	{"_group","hero"},
	{"_android_id","ANDROID_ACHIEVEMENT_ID_050"},
	{"_ios_id","IOS_ACHIEVEMENT_ID_050"},
	{"_item_name","Hero2Quest"},
	};
    /// <summary>
    /// Placed after _data because static initializers run in text order; moving it up would pass
    /// null.
    /// </summary>
    public static QuestBaseclass _base_class = new QuestBaseclass(typeof(Hero2QuestBase), _data);

    /// <summary>
    /// Every instance returns the one static object built from _data.
    /// </summary>
    public override QuestBaseclass base_class {
        get { return _base_class; }
    }
}
