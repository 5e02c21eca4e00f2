/// <summary>
/// Declares the secondary upgrade quest with id 67, which requires UpgradeBranch13Quest in the
/// "upgrade_branch" chain. Its static settings table is turned into one QuestBaseclass descriptor
/// when the type is initialized. Instances carry no settings of their own and read that shared
/// descriptor through base_class.
/// </summary>
public class UpgradeBranch14QuestBase : QuestBase
{
    /// <summary>
    /// The goal targets "hg" with the values 1 and 4, and the reward is 2 gold and 100 exp. A
    /// duplicate key in this table would throw during type initialization.
    /// </summary>
    private static System.Collections.Hashtable _data = new System.Collections.Hashtable()
    {
        { "_id", 67 },
        { "_name", "quest_name_upgrade_branch_14" },
        { "_super_class", "QuestBase" },
        { "_icon", "images/quests/{0}/hg.png" },
        { "_description", "quest_description_upgrade_branch_14" },
        {
            "_type",
            QuestType.secondary
        },
        {
            "_goals",
            new QuestGoal[1] { new QuestGoal(QuestGoalType.upgrade.ToString(), "hg", 1, 4) }
        },
        {
            "_rewards",
            new RewardData(new System.Collections.Hashtable()
            {
                {
                    "complete",
                    new RewardAction(new RewardRoll(0, new RewardItem("gold", 2, 0, 0), new RewardItem("exp", 100, 0, 0)))
                }
            })
        },
        { "_group", "upgrade_branch" },
        { "_text", "quest_text_upgrade_branch_14" },
        { "_require", new string[1] { "UpgradeBranch13Quest" } },
        { "_item_name", "UpgradeBranch14Quest" }
    };
    public static QuestBaseclass _base_class;
    
    public UpgradeBranch14QuestBase()
    {
    }

    static UpgradeBranch14QuestBase()
    {
        // The _data initializer has already run, so the table is complete.
        UpgradeBranch14QuestBase._base_class = new QuestBaseclass(typeof (UpgradeBranch14QuestBase), UpgradeBranch14QuestBase._data);
    }

    /// <summary>
    /// The one static descriptor is shared by all instances.
    /// </summary>
    public override QuestBaseclass base_class
    {
        get
        {
            return UpgradeBranch14QuestBase._base_class;
        }
    }
}
