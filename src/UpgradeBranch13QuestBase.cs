/// <summary>
/// Declares the secondary upgrade quest with id 66, which follows UpgradeBranch12Quest in the
/// "upgrade_branch" chain. Its goal, reward, text key and prerequisite live in a static table. The
/// static constructor wraps that table once into a QuestBaseclass, and base_class returns that
/// descriptor to every instance.
/// </summary>
public class UpgradeBranch13QuestBase : QuestBase
{
    /// <summary>
    /// The goal targets "storage" with the values 1 and 6, and completion pays 1 gold and 50 exp.
    /// "_require" holds a one-element string array naming the preceding quest.
    /// </summary>
    private static System.Collections.Hashtable _data = new System.Collections.Hashtable()
    {
        { "_id", 66 },
        { "_name", "quest_name_upgrade_branch_13" },
        { "_super_class", "QuestBase" },
        { "_icon", "images/quests/{0}/storage.png" },
        { "_description", "quest_description_upgrade_branch_13" },
        {
            "_type",
            QuestType.secondary
        },
        {
            "_goals",
            new QuestGoal[1] { new QuestGoal(QuestGoalType.upgrade.ToString(), "storage", 1, 6) }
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
        { "_text", "quest_text_upgrade_branch_13" },
        { "_require", new string[1] { "UpgradeBranch12Quest" } },
        { "_item_name", "UpgradeBranch13Quest" }
    };
    public static QuestBaseclass _base_class;
    
    public UpgradeBranch13QuestBase()
    {
    }

    static UpgradeBranch13QuestBase()
    {
        // Field initializers run first, so _data already holds all of its entries here.
        UpgradeBranch13QuestBase._base_class = new QuestBaseclass(typeof (UpgradeBranch13QuestBase), UpgradeBranch13QuestBase._data);
    }

    /// <summary>
    /// Returns the same descriptor for every instance of this quest.
    /// </summary>
    public override QuestBaseclass base_class
    {
        get
        {
            return UpgradeBranch13QuestBase._base_class;
        }
    }
}
