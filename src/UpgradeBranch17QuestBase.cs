/// <summary>
/// Declares the secondary upgrade quest with id 70, which follows UpgradeBranch16Quest in the
/// "upgrade_branch" chain. Its goal, reward, text key and prerequisite form a static table. That
/// table is wrapped once into a QuestBaseclass that base_class returns unchanged to every instance.
/// </summary>
public class UpgradeBranch17QuestBase : QuestBase
{
    /// <summary>
    /// The goal targets "turret5" with the values 1 and 2, and completion pays 1 gold and 50 exp.
    /// The icon path keeps its {0} placeholder unformatted.
    /// </summary>
    private static System.Collections.Hashtable _data = new System.Collections.Hashtable()
    {
        { "_id", 70 },
        { "_name", "quest_name_upgrade_branch_17" },
        { "_super_class", "QuestBase" },
        { "_icon", "images/quests/{0}/turret5.png" },
        { "_description", "quest_description_upgrade_branch_17" },
        {
            "_type",
            QuestType.secondary
        },
        {
            "_goals",
            new QuestGoal[1] { new QuestGoal(QuestGoalType.upgrade.ToString(), "turret5", 1, 2) }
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
        { "_text", "quest_text_upgrade_branch_17" },
        { "_require", new string[1] { "UpgradeBranch16Quest" } },
        { "_item_name", "UpgradeBranch17Quest" }
    };
    public static QuestBaseclass _base_class;
    
    public UpgradeBranch17QuestBase()
    {
    }

    static UpgradeBranch17QuestBase()
    {
        // The field initializer has already filled _data when this body runs.
        UpgradeBranch17QuestBase._base_class = new QuestBaseclass(typeof (UpgradeBranch17QuestBase), UpgradeBranch17QuestBase._data);
    }

    /// <summary>
    /// Returns the same static descriptor for all instances.
    /// </summary>
    public override QuestBaseclass base_class
    {
        get
        {
            return UpgradeBranch17QuestBase._base_class;
        }
    }
}
