/// <summary>
/// Declares the secondary upgrade quest with id 73, which requires UpgradeBranch19Quest in the
/// "upgrade_branch" chain. Its settings are stored in a static table, and the static constructor
/// turns that table into one QuestBaseclass. Each instance exposes that descriptor through
/// base_class.
/// </summary>
public class UpgradeBranch20QuestBase : QuestBase
{
    /// <summary>
    /// The goal targets "camp" with the values 1 and 4, and the reward is 1 gold and 50 exp. A
    /// repeated key in this initializer would throw during type initialization.
    /// </summary>
    private static System.Collections.Hashtable _data = new System.Collections.Hashtable()
    {
        { "_id", 73 },
        { "_name", "quest_name_upgrade_branch_20" },
        { "_super_class", "QuestBase" },
        { "_icon", "images/quests/{0}/camp.png" },
        { "_description", "quest_description_upgrade_branch_20" },
        {
            "_type",
            QuestType.secondary
        },
        {
            "_goals",
            new QuestGoal[1] { new QuestGoal(QuestGoalType.upgrade.ToString(), "camp", 1, 4) }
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
        { "_text", "quest_text_upgrade_branch_20" },
        { "_require", new string[1] { "UpgradeBranch19Quest" } },
        { "_item_name", "UpgradeBranch20Quest" }
    };
    public static QuestBaseclass _base_class;
    
    public UpgradeBranch20QuestBase()
    {
    }

    static UpgradeBranch20QuestBase()
    {
        // _data is populated before this body executes, so the descriptor sees the whole table.
        UpgradeBranch20QuestBase._base_class = new QuestBaseclass(typeof (UpgradeBranch20QuestBase), UpgradeBranch20QuestBase._data);
    }

    /// <summary>
    /// Returns the single static descriptor for every instance.
    /// </summary>
    public override QuestBaseclass base_class
    {
        get
        {
            return UpgradeBranch20QuestBase._base_class;
        }
    }
}
