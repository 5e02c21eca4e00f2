/// <summary>
/// Defines the steal quest with id 11 as a table of fixed settings, wrapped once per type into a
/// shared QuestBaseclass descriptor. The static constructor builds that descriptor from the table,
/// and every instance returns the same descriptor through base_class. The quest derives from
/// EventQuestBase, and the "_super_class" entry names that same base.
/// </summary>
public class Steal2QuestBase : EventQuestBase
{
    /// <summary>
    /// Completing the quest pays 10 gold and 200 exp. A repeated key in this initializer would make
    /// Hashtable.Add throw while the type is being initialized.
    /// </summary>
    private static System.Collections.Hashtable _data = new System.Collections.Hashtable()
    {
        { "_id", 11 },
        { "_name", "quest_name_steal2" },
        { "_super_class", "EventQuestBase" },
        { "_icon", "HumanExtractor" },
        { "_description", "quest_description_steal2" },
        {
            "_type",
            QuestType.primary
        },
        {
            "_goals",
            new QuestGoal[1] { new QuestGoal(QuestGoalType.steal.ToString(), "", 1000000, 0) }
        },
        {
            "_rewards",
            new RewardData(new System.Collections.Hashtable()
            {
                {
                    "complete",
                    new RewardAction(new RewardRoll(0, new RewardItem("gold", 10, 0, 0), new RewardItem("exp", 200, 0, 0)))
                }
            })
        },
        { "_group", "steal" },
        { "_android_id", "ANDROID_ACHIEVEMENT_ID_014" },
        { "_ios_id", "com.example.game.achiev_014" },
        { "_item_name", "Steal2Quest" }
    };
    public static QuestBaseclass _base_class;
    
    public Steal2QuestBase()
    {
    }

    static Steal2QuestBase()
    {
        // Static field initializers run before this body, so _data is already filled when it is
        // passed in.
        Steal2QuestBase._base_class = new QuestBaseclass(typeof (Steal2QuestBase), Steal2QuestBase._data);
    }

    /// <summary>
    /// Instances carry no data of their own; all of them share this one static descriptor.
    /// </summary>
    public override QuestBaseclass base_class
    {
        get
        {
            return Steal2QuestBase._base_class;
        }
    }
}
