/// <summary>
/// Declares the secondary upgrade quest with id 63, one link in the "upgrade_branch" chain. Its
/// static table holds the goal, the reward, the text key and the name of the quest it requires. The
/// static constructor turns that table into a single QuestBaseclass, which base_class returns for
/// every instance.
/// </summary>
public class UpgradeBranch10QuestBase : QuestBase
{
    /// <summary>
    /// The goal targets "turret3" with the values 1 and 2, and completion pays 1 gold and 20 exp.
    /// "_require" names UpgradeBranch9Quest, while "_item_name" gives the name that
    /// UpgradeBranch11Quest's entry refers to.
    /// </summary>
    private static System.Collections.Hashtable _data = new System.Collections.Hashtable()
    {
        { "_id", 63 },
        { "_name", "quest_name_upgrade_branch_10" },
        { "_super_class", "QuestBase" },
        { "_icon", "images/quests/{0}/turret3.png" },
        { "_description", "quest_description_upgrade_branch_10" },
        {
            "_type",
            QuestType.secondary
        },
        {
            "_goals",
            new QuestGoal[1] { new QuestGoal(QuestGoalType.upgrade.ToString(), "turret3", 1, 2) }
        },
        {
            "_rewards",
            new RewardData(new System.Collections.Hashtable()
            {
                {
                    "complete",
                    new RewardAction(new RewardRoll(0, new RewardItem("gold", 1, 0, 0), new RewardItem("exp", 20, 0, 0)))
                }
            })
        },
        { "_group", "upgrade_branch" },
        { "_text", "quest_text_upgrade_branch_10" },
        { "_require", new string[1] { "UpgradeBranch9Quest" } },
        { "_item_name", "UpgradeBranch10Quest" }
    };
    public static QuestBaseclass _base_class;
    
    public UpgradeBranch10QuestBase()
    {
    }

    static UpgradeBranch10QuestBase()
    {
        // Because field initializers run first, the full table, including "_require", is present
        // here.
        UpgradeBranch10QuestBase._base_class = new QuestBaseclass(typeof (UpgradeBranch10QuestBase), UpgradeBranch10QuestBase._data);
    }

    /// <summary>
    /// Each instance returns the same static descriptor.
    /// </summary>
    public override QuestBaseclass base_class
    {
        get
        {
            return UpgradeBranch10QuestBase._base_class;
        }
    }
}
