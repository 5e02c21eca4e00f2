/// <summary>
/// Declares the secondary upgrade quest with id 54, the lowest id among these "upgrade_branch"
/// entries. Its static table holds the goal, reward, text key and prerequisite, and is wrapped once
/// into a QuestBaseclass. base_class returns that descriptor to every instance.
/// </summary>
public class UpgradeBranch1QuestBase : QuestBase
{
    /// <summary>
    /// The goal targets "extractor" with the values 1 and 2, and completion pays 1 gold and 10 exp.
    /// "_require" here names UpgradeBranch2Quest.
    /// </summary>
    private static System.Collections.Hashtable _data = new System.Collections.Hashtable()
    {
        { "_id", 54 },
        { "_name", "quest_name_upgrade_branch_1" },
        { "_super_class", "QuestBase" },
        { "_icon", "images/quests/{0}/extractor.png" },
        { "_description", "quest_description_upgrade_branch_1" },
        {
            "_type",
            QuestType.secondary
        },
        {
            "_goals",
            new QuestGoal[1] { new QuestGoal(QuestGoalType.upgrade.ToString(), "extractor", 1, 2) }
        },
        {
            "_rewards",
            new RewardData(new System.Collections.Hashtable()
            {
                {
                    "complete",
                    new RewardAction(new RewardRoll(0, new RewardItem("gold", 1, 0, 0), new RewardItem("exp", 10, 0, 0)))
                }
            })
        },
        { "_group", "upgrade_branch" },
        { "_text", "quest_text_upgrade_branch_1" },
        { "_require", new string[1] { "UpgradeBranch2Quest" } },
        { "_item_name", "UpgradeBranch1Quest" }
    };
    public static QuestBaseclass _base_class;
    
    public UpgradeBranch1QuestBase()
    {
    }

    static UpgradeBranch1QuestBase()
    {
        // Field initializers have run, so the table passed in holds every entry.
        UpgradeBranch1QuestBase._base_class = new QuestBaseclass(typeof (UpgradeBranch1QuestBase), UpgradeBranch1QuestBase._data);
    }

    /// <summary>
    /// All instances share this one descriptor.
    /// </summary>
    public override QuestBaseclass base_class
    {
        get
        {
            return UpgradeBranch1QuestBase._base_class;
        }
    }
}
