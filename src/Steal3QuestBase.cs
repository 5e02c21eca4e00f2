/// <summary>
/// Defines the steal quest with id 12, the second steal entry alongside the id 11 quest, as a
/// static settings table. That table is turned once into a QuestBaseclass descriptor that all
/// instances share through base_class. It extends EventQuestBase, and the "_super_class" entry
/// names that base to match.
/// </summary>
public class Steal3QuestBase : EventQuestBase
{
    /// <summary>
    /// The goal value 10000000 is ten times that of the id 11 steal quest. Completion pays 30 gold
    /// and 3000 exp, and the quest shares the "steal" group.
    /// </summary>
    private static System.Collections.Hashtable _data = new System.Collections.Hashtable()
    {
        { "_id", 12 },
        { "_name", "quest_name_steal3" },
        { "_super_class", "EventQuestBase" },
        { "_icon", "HumanExtractor" },
        { "_description", "quest_description_steal3" },
        {
            "_type",
            QuestType.primary
        },
        {
            "_goals",
            new QuestGoal[1] { new QuestGoal(QuestGoalType.steal.ToString(), "", 10000000, 0) }
        },
        {
            "_rewards",
            new RewardData(new System.Collections.Hashtable()
            {
                {
                    "complete",
                    new RewardAction(new RewardRoll(0, new RewardItem("gold", 30, 0, 0), new RewardItem("exp", 3000, 0, 0)))
                }
            })
        },
        { "_group", "steal" },
        { "_android_id", "ANDROID_ACHIEVEMENT_ID_015" },
        { "_ios_id", "com.example.game.achiev_015" },
        { "_item_name", "Steal3Quest" }
    };
    public static QuestBaseclass _base_class;
    
    public Steal3QuestBase()
    {
    }

    static Steal3QuestBase()
    {
        // This runs after the _data initializer, so the table is complete when the descriptor is
        // built.
        Steal3QuestBase._base_class = new QuestBaseclass(typeof (Steal3QuestBase), Steal3QuestBase._data);
    }

    /// <summary>
    /// Returns the one static descriptor, so every instance reports identical settings.
    /// </summary>
    public override QuestBaseclass base_class
    {
        get
        {
            return Steal3QuestBase._base_class;
        }
    }
}
