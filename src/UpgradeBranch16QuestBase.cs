/// <summary>
/// Declares the secondary upgrade quest with id 69, which requires UpgradeBranch15Quest in the
/// "upgrade_branch" chain. Its settings sit in a static table that is converted once into a
/// QuestBaseclass descriptor. Every instance then exposes that descriptor through base_class.
/// </summary>
public class UpgradeBranch16QuestBase : QuestBase
{
    /// <summary>
    /// The goal targets "turret3" again, as quest 63 does, but with the values 1 and 3. The reward
    /// is 1 gold and 50 exp.
    /// </summary>
    private static System.Collections.Hashtable _data = new System.Collections.Hashtable()
    {
        { "_id", 69 },
        { "_name", "quest_name_upgrade_branch_16" },
        { "_super_class", "QuestBase" },
        { "_icon", "images/quests/{0}/turret3.png" },
        { "_description", "quest_description_upgrade_branch_16" },
        {
            "_type",
            QuestType.secondary
        },
        {
            "_goals",
            new QuestGoal[1] { new QuestGoal(QuestGoalType.upgrade.ToString(), "turret3", 1, 3) }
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
        { "_text", "quest_text_upgrade_branch_16" },
        { "_require", new string[1] { "UpgradeBranch15Quest" } },
        { "_item_name", "UpgradeBranch16Quest" }
    };
    public static QuestBaseclass _base_class;
    
    public UpgradeBranch16QuestBase()
    {
    }

    static UpgradeBranch16QuestBase()
    {
        // _data is fully populated by its initializer before this call reads it.
        UpgradeBranch16QuestBase._base_class = new QuestBaseclass(typeof (UpgradeBranch16QuestBase), UpgradeBranch16QuestBase._data);
    }

    /// <summary>
    /// All instances return this single shared descriptor.
    /// </summary>
    public override QuestBaseclass base_class
    {
        get
        {
            return UpgradeBranch16QuestBase._base_class;
        }
    }
}
