/// <summary>
/// Declares the secondary upgrade quest with id 64 in the "upgrade_branch" chain. Its settings
/// table names the prior quest in "_require" and its own name in "_item_name", which links it into
/// the chain. The table is wrapped once into a QuestBaseclass in the static constructor, and
/// base_class shares that descriptor with every instance.
/// </summary>
public class UpgradeBranch11QuestBase : QuestBase
{
    /// <summary>
    /// The goal targets "barraks" with the values 1 and 4, and completion pays 1 gold and 20 exp.
    /// The icon path keeps its {0} placeholder unformatted.
    /// </summary>
    private static System.Collections.Hashtable _data = new System.Collections.Hashtable()
    {
        { "_id", 64 },
        { "_name", "quest_name_upgrade_branch_11" },
        { "_super_class", "QuestBase" },
        { "_icon", "images/quests/{0}/barraks.png" },
        { "_description", "quest_description_upgrade_branch_11" },
        {
            "_type",
            QuestType.secondary
        },
        {
            "_goals",
            new QuestGoal[1] { new QuestGoal(QuestGoalType.upgrade.ToString(), "barraks", 1, 4) }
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
        { "_text", "quest_text_upgrade_branch_11" },
        { "_require", new string[1] { "UpgradeBranch10Quest" } },
        { "_item_name", "UpgradeBranch11Quest" }
    };
    public static QuestBaseclass _base_class;
    
    public UpgradeBranch11QuestBase()
    {
    }

    static UpgradeBranch11QuestBase()
    {
        // _data is filled by its initializer before this line runs.
        UpgradeBranch11QuestBase._base_class = new QuestBaseclass(typeof (UpgradeBranch11QuestBase), UpgradeBranch11QuestBase._data);
    }

    /// <summary>
    /// Every instance hands back this one shared descriptor.
    /// </summary>
    public override QuestBaseclass base_class
    {
        get
        {
            return UpgradeBranch11QuestBase._base_class;
        }
    }
}
