/// <summary>
/// Declares the secondary upgrade quest with id 74, the highest id among these "upgrade_branch"
/// entries, which follows UpgradeBranch20Quest. A static settings table holds its goal, reward,
/// text key and prerequisite. The table is wrapped once into a QuestBaseclass, and base_class
/// shares it with all instances.
/// </summary>
public class UpgradeBranch21QuestBase : QuestBase
{
    /// <summary>
    /// The goal targets "extractor" with the values 1 and 8, beyond the 2 and 6 used by quests 54
    /// and 65. Completion pays 1 gold and 50 exp.
    /// </summary>
    private static System.Collections.Hashtable _data = new System.Collections.Hashtable()
    {
        { "_id", 74 },
        { "_name", "quest_name_upgrade_branch_21" },
        { "_super_class", "QuestBase" },
        { "_icon", "images/quests/{0}/extractor.png" },
        { "_description", "quest_description_upgrade_branch_21" },
        {
            "_type",
            QuestType.secondary
        },
        {
            "_goals",
            new QuestGoal[1] { new QuestGoal(QuestGoalType.upgrade.ToString(), "extractor", 1, 8) }
        },
        {
            "_rewards",
            new RewardData(new System.Collections.Hashtable()
            {
                {
                    "complete",
                    new RewardAction(new RewardRoll(0, new RewardItem("gold", 1, 0, 0), new RewardItem("exp", 50, 0, 0)))
                }
            })
        },
        { "_group", "upgrade_branch" },
        { "_text", "quest_text_upgrade_branch_21" },
        { "_require", new string[1] { "UpgradeBranch20Quest" } },
        { "_item_name", "UpgradeBranch21Quest" }
    };
    public static QuestBaseclass _base_class;
    
    public UpgradeBranch21QuestBase()
    {
    }

    static UpgradeBranch21QuestBase()
    {
        // Field initializers run first, so _data is complete when it is handed over.
        UpgradeBranch21QuestBase._base_class = new QuestBaseclass(typeof (UpgradeBranch21QuestBase), UpgradeBranch21QuestBase._data);
    }

    /// <summary>
    /// Returns this same shared descriptor for every instance.
    /// </summary>
    public override QuestBaseclass base_class
    {
        get
        {
            return UpgradeBranch21QuestBase._base_class;
        }
    }
}
