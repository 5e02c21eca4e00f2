/// <summary>
/// Declares the secondary upgrade quest with id 71, which requires UpgradeBranch17Quest in the
/// "upgrade_branch" chain. The static constructor builds one QuestBaseclass descriptor from its
/// settings table. Every instance shares that descriptor through base_class.
/// </summary>
public class UpgradeBranch18QuestBase : QuestBase
{
    /// <summary>
    /// The goal targets "clan_hall" with the values 1 and 2, and the reward is 1 gold and 50 exp.
    /// "_item_name" is the name that UpgradeBranch19Quest's "_require" refers to.
    /// </summary>
    private static System.Collections.Hashtable _data = new System.Collections.Hashtable()
    {
        { "_id", 71 },
        { "_name", "quest_name_upgrade_branch_18" },
        { "_super_class", "QuestBase" },
        { "_icon", "images/quests/{0}/clan_hall.png" },
        { "_description", "quest_description_upgrade_branch_18" },
        {
            "_type",
            QuestType.secondary
        },
        {
            "_goals",
            new QuestGoal[1] { new QuestGoal(QuestGoalType.upgrade.ToString(), "clan_hall", 1, 2) }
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
        { "_text", "quest_text_upgrade_branch_18" },
        { "_require", new string[1] { "UpgradeBranch17Quest" } },
        { "_item_name", "UpgradeBranch18Quest" }
    };
    public static QuestBaseclass _base_class;
    
    public UpgradeBranch18QuestBase()
    {
    }

    static UpgradeBranch18QuestBase()
    {
        // Static field initialization completes first, so _data is ready here.
        UpgradeBranch18QuestBase._base_class = new QuestBaseclass(typeof (UpgradeBranch18QuestBase), UpgradeBranch18QuestBase._data);
    }

    /// <summary>
    /// Every instance returns this one shared descriptor.
    /// </summary>
    public override QuestBaseclass base_class
    {
        get
        {
            return UpgradeBranch18QuestBase._base_class;
        }
    }
}
