/// <summary>
/// Describes the primary research quest with id 42, the highest of the three "unit_research"
/// entries, as static settings. These are wrapped once into a QuestBaseclass descriptor that
/// base_class returns for every instance. It derives from QuestBase, and the "_super_class" string
/// agrees with that.
/// </summary>
public class UnitResearch3QuestBase : QuestBase
{
    /// <summary>
    /// The goal values are 6 and 6, and the reward is 30 gold and 3200 exp. A duplicate key in this
    /// initializer would throw during type initialization.
    /// </summary>
    private static System.Collections.Hashtable _data = new System.Collections.Hashtable()
    {
        { "_id", 42 },
        { "_name", "quest_name_unit_research3" },
        { "_super_class", "QuestBase" },
        { "_icon", "HumanExtractor" },
        { "_description", "quest_description_unit_research3" },
        {
            "_type",
            QuestType.primary
        },
        {
            "_goals",
            new QuestGoal[1] { new QuestGoal(QuestGoalType.research.ToString(), "", 6, 6) }
        },
        {
            "_rewards",
            new RewardData(new System.Collections.Hashtable()
            {
                {
                    "complete",
                    new RewardAction(new RewardRoll(0, new RewardItem("gold", 30, 0, 0), new RewardItem("exp", 3200, 0, 0)))
                }
            })
        },
        { "_group", "unit_research" },
        { "_android_id", "ANDROID_ACHIEVEMENT_ID_042" },
        { "_ios_id", "com.example.game.achiev_042" },
        { "_item_name", "UnitResearch3Quest" }
    };
    public static QuestBaseclass _base_class;
    
    public UnitResearch3QuestBase()
    {
    }

    static UnitResearch3QuestBase()
    {
        // _data is initialized before this body runs, so the descriptor sees every entry.
        UnitResearch3QuestBase._base_class = new QuestBaseclass(typeof (UnitResearch3QuestBase), UnitResearch3QuestBase._data);
    }

    /// <summary>
    /// Returns the shared static instance, with no per-object state.
    /// </summary>
    public override QuestBaseclass base_class
    {
        get
        {
            return UnitResearch3QuestBase._base_class;
        }
    }
}
