/*
 * Declares a hidden quest on IntegrationQuest with one "integration" goal on "od" with arguments 1
 * and 0. Its "complete" reward is 50 gold with no exp, in group "integration".
 */
using System.Collections;

public class IntegrationQuestBase : IntegrationQuest
{

    private static Hashtable _data = new Hashtable {
	{"_id",248},
	{"_name","special_quest_title"},
	{"_super_class","IntegrationQuest"},
	{"_icon","HumanExtractor"},
	{"_description","special_quest_text"},
	{"_type",0},
	{"_goals",new []{
	new QuestGoal("integration","od",1,0),
	}},
	{"_rewards",new RewardData(new Hashtable {
	{"complete",new RewardAction(new []{
	new RewardRoll(0,new RewardItem[]{
	new RewardItem("gold",50,0,0),
	}),
	}
	)},
	}
	)},
	{"_hidden",true},
	{"_group","integration"},
	{"_item_name","IntegrationQuest"},
	};
    /// <summary>
    /// Placed after _data since static initializers run top to bottom; otherwise null would be
    /// passed.
    /// </summary>
    public static QuestBaseclass _base_class = new QuestBaseclass(typeof(IntegrationQuestBase), _data);

    /// <summary>
    /// All instances share the object returned here.
    /// </summary>
    public override QuestBaseclass base_class {
        get { return _base_class; }
    }
}
