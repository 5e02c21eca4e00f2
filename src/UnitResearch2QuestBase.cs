/// <summary>
/// Describes the primary research quest with id 41 as a static settings table in the
/// "unit_research" group. That table becomes a single QuestBaseclass descriptor in the static
/// constructor. Every instance exposes that one descriptor through base_class. The class extends
/// QuestBase, matching its "_super_class" entry.
/// </summary>
public class UnitResearch2QuestBase : QuestBase
{
    /// <summary>
    /// The goal values 4 and 4 are double those of quest 40. The reward on "complete" is 10 gold
    /// and 800 exp.
    /// </summary>
    private static System.Collections.Hashtable _data = new System.Collections.Hashtable()
    {
        { "_id", 41 },
        { "_name", "quest_name_unit_research2" },
        { "_super_class", "QuestBase" },
        { "_icon", "HumanExtractor" },
        { "_description", "quest_description_unit_research2" },
        {
            "_type",
            QuestType.primary
        },
        {
            "_goals",
            new QuestGoal[1] { new QuestGoal(QuestGoalType.research.ToString(), "", 4, 4) }
        },
        {
            "_rewards",
            new RewardData(new System.Collections.Hashtable()
            {
                {
                    "complete",
                    new RewardAction(new RewardRoll(0, new RewardItem("gold", 10, 0, 0), new RewardItem("exp", 800, 0, 0)))
                }
            })
        },
        { "_group", "unit_research" },
        { "_android_id", "ANDROID_ACHIEVEMENT_ID_041" },
        { "_ios_id", "com.example.game.achiev_041" },
        { "_item_name", "UnitResearch2Quest" }
    };
    public static QuestBaseclass _base_class;
    
    public UnitResearch2QuestBase()
    {
    }

    static UnitResearch2QuestBase()
    {
        // Static field initializers have already run, so _data is complete when it is passed in
        // here.
        UnitResearch2QuestBase._base_class = new QuestBaseclass(typeof (UnitResearch2QuestBase), UnitResearch2QuestBase._data);
    }

    /// <summary>
    /// All instances share this descriptor, so changing it affects every instance.
    /// </summary>
    public override QuestBaseclass base_class
    {
        get
        {
            return UnitResearch2QuestBase._base_class;
        }
    }
}
