/// <summary>
/// Declares the secondary upgrade quest with id 65, which requires UpgradeBranch11Quest in the
/// "upgrade_branch" chain. Its static settings table is converted once into a QuestBaseclass
/// descriptor. That descriptor is exposed unchanged through base_class on every instance.
/// </summary>
public class UpgradeBranch12QuestBase : QuestBase
{
    /// <summary>
    /// The goal targets "extractor" with the values 1 and 6, and the reward on "complete" is 2 gold
    /// and 40 exp. Renaming "_item_name" would break the link from UpgradeBranch13Quest's
    /// "_require" entry.
    /// </summary>
    private static System.Collections.Hashtable _data = new System.Collections.Hashtable()
    {
        { "_id", 65 },
        { "_name", "quest_name_upgrade_branch_12" },
        { "_super_class", "QuestBase" },
        { "_icon", "images/quests/{0}/extractor.png" },
        { "_description", "quest_description_upgrade_branch_12" },
        {
            "_type",
            QuestType.secondary
        },
        {
            "_goals",
            new QuestGoal[1] { new QuestGoal(QuestGoalType.upgrade.ToString(), "extractor", 1, 6) }
        },
        {
            "_rewards",
            new RewardData(new System.Collections.Hashtable()
            {
                {
                    "complete",
                    new RewardAction(new RewardRoll(0, new RewardItem("gold", 2, 0, 0), new RewardItem("exp", 40, 0, 0)))
                }
            })
        },
        { "_group", "upgrade_branch" },
        { "_text", "quest_text_upgrade_branch_12" },
        { "_require", new string[1] { "UpgradeBranch11Quest" } },
        { "_item_name", "UpgradeBranch12Quest" }
    };
    public static QuestBaseclass _base_class;
    
    public UpgradeBranch12QuestBase()
    {
    }

    static UpgradeBranch12QuestBase()
    {
        // The static initializer for _data has completed before this runs, so no entry is missing.
        UpgradeBranch12QuestBase._base_class = new QuestBaseclass(typeof (UpgradeBranch12QuestBase), UpgradeBranch12QuestBase._data);
    }

    /// <summary>
    /// Returns the shared static descriptor, identical for all instances.
    /// </summary>
    public override QuestBaseclass base_class
    {
        get
        {
            return UpgradeBranch12QuestBase._base_class;
        }
    }
}
