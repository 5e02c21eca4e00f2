/*
 * Derives from QuestBase and builds a static table with one "upgrade" goal on "barraks" with
 * arguments 1 and 2, and a "complete" reward of 3 gold and 10 exp. Unlike a flat table, it also
 * nests a Hashtable under "_description_add".
 */
using System.Collections;

public class ProductionAccess1QuestBase : QuestBase
{

    /// <summary>
    /// "_description_add" holds a second Hashtable keyed by "human" and "gallar", each mapping to
    /// its own description string. Any code reading it must therefore cast the value to Hashtable
    /// rather than string.
    /// </summary>
    private static Hashtable _data = new Hashtable {
	{"_id",37},
	{"_name","quest_name_poduction_access1"},
	{"_super_class","QuestBase"},
	{"_icon","HumanExtractor"},
	{"_description","quest_description_poduction_access"},
	{"_type",0},
	{"_goals",new []{
	new QuestGoal("upgrade","barraks",1,2),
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
	{"_group","poduction_access"},
	{"_android_id","ANDROID_ACHIEVEMENT_ID_010"},
	{"_description_add",new Hashtable {
	{"human","quest_description_human_add_poduction_access1"},
	{"gallar","quest_description_gallar_add_poduction_access1"},
	}
	},
	{"_ios_id","IOS_ACHIEVEMENT_ID_010"},
	{"_item_name","ProductionAccess1Quest"},
	};
    /// <summary>
    /// Declared after _data because static initializers run in text order; placed above it, the
    /// constructor would receive null.
    /// </summary>
    public static QuestBaseclass _base_class = new QuestBaseclass(typeof(ProductionAccess1QuestBase), _data);

    /// <summary>
    /// All instances return this one static object.
    /// </summary>
    public override QuestBaseclass base_class {
        get { return _base_class; }
    }
}
