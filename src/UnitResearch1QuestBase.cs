/// <summary>
/// Describes the primary research quest with id 40 as a static table of settings. The static
/// constructor wraps that table once into a QuestBaseclass descriptor keyed by this type, and
/// base_class hands it to every instance. It derives directly from QuestBase, and the
/// "_super_class" string names that same base.
/// </summary>
public class UnitResearch1QuestBase : QuestBase
{
    /// <summary>
    /// The research goal is built with the values 2 and 2, and completion pays 5 gold and 35 exp.
    /// The quest sits in the "unit_research" group with ids 41 and 42.
    /// </summary>
    private static System.Collections.Hashtable _data = new System.Collections.Hashtable()
    {
        { "_id", 40 },
        { "_name", "quest_name_unit_research1" },
        { "_super_class", "QuestBase" },
        { "_icon", "HumanExtractor" },
        { "_description", "quest_description_unit_research1" },
        {
            "_type",
            QuestType.primary
        },
        {
            "_goals",
            new QuestGoal[1] { new QuestGoal(QuestGoalType.research.ToString(), "", 2, 2) }
        },
        {
            "_rewards",
            new RewardData(new System.Collections.Hashtable()
            {
                {
                    "complete",
                    new RewardAction(new RewardRoll(0, new RewardItem("gold", 5, 0, 0), new RewardItem("exp", 35, 0, 0)))
                }
            })
        },
        { "_group", "unit_research" },
        { "_android_id", "ANDROID_ACHIEVEMENT_ID_040" },
        { "_ios_id", "com.example.game.achiev_040" },
        { "_item_name", "UnitResearch1Quest" }
    };
    public static QuestBaseclass _base_class;
    
    public UnitResearch1QuestBase()
    {
    }

    static UnitResearch1QuestBase()
    {
        // C# runs field initializers first, so _data is populated before this call reads it.
        UnitResearch1QuestBase._base_class = new QuestBaseclass(typeof (UnitResearch1QuestBase), UnitResearch1QuestBase._data);
    }

    /// <summary>
    /// Every instance returns this same shared object instead of building one of its own.
    /// </summary>
    public override QuestBaseclass base_class
    {
        get
        {
            return UnitResearch1QuestBase._base_class;
        }
    }
}
