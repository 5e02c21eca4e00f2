/*
 * Declares a hidden quest type as one static key-value table: a single "destroy" goal on "turret4"
 * with arguments 1000 and 0, and a "complete" reward of 80 gold and 1000 exp. The table and the
 * type are handed to QuestBaseclass.
 */
using System.Collections;

public class GaussTurret3QuestBase : EventQuestBase
{

    private static Hashtable _data = new Hashtable {
	{"_id",205},
	{"_name","quest_name_gauss_turret"},
	{"_super_class","EventQuestBase"},
	{"_icon","HumanExtractor"},
	{"_description","quest_description_gauss_turret3"},
	{"_type",0},
	{"_goals",new []{
	new QuestGoal("destroy","turret4",1000,0),
	}},
	{"_rewards",new RewardData(new Hashtable {
	{"complete",new RewardAction(new []{
	new RewardRoll(0,new RewardItem[]{
	new RewardItem("gold",80,0,0),
	new RewardItem("exp",1000,0,0),
	}),
	}
	)},
	}
	)},
	{"_hidden",true},
	{"_group","gauss_turret"},
	{"_item_name","GaussTurret3Quest"},
	};
    /// <summary>
    /// Declared below _data because static fields initialize in text order. If this line moved
    /// above it, the constructor would receive null.
    /// </summary>
    public static QuestBaseclass _base_class = new QuestBaseclass(typeof(GaussTurret3QuestBase), _data);

    /// <summary>
    /// Every instance returns this one shared static object.
    /// </summary>
    public override QuestBaseclass base_class {
        get { return _base_class; }
    }
}
