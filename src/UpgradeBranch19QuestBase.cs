/// <summary>
/// Declares the secondary upgrade quest with id 72, which follows UpgradeBranch18Quest in the
/// "upgrade_branch" chain. Its static settings table becomes a single QuestBaseclass when the type
/// initializes. base_class returns that shared descriptor for any instance.
/// </summary>
public class UpgradeBranch19QuestBase : QuestBase
{
    /// <summary>
    /// The goal targets "barraks" with the values 1 and 6, a later step than quest 64, which uses 1
    /// and 4. Completion pays 1 gold and 50 exp.
    /// </summary>
    private static System.Collections.Hashtable _data = new System.Collections.Hashtable()
    {
        { "_id", 72 },
        { "_name", "quest_name_upgrade_branch_19" },
        { "_super_class", "QuestBase" },
        { "_icon", "images/quests/{0}/barraks.png" },
        { "_description", "quest_description_upgrade_branch_19" },
        {
            "_type",
            QuestType.secondary
        },
        {
            "_goals",
            new QuestGoal[1] { new QuestGoal(QuestGoalType.upgrade.ToString(), "barraks", 1, 6) }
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
        { "_text", "quest_text_upgrade_branch_19" },
        { "_require", new string[1] { "UpgradeBranch18Quest" } },
        { "_item_name", "UpgradeBranch19Quest" }
    };
    public static QuestBaseclass _base_class;
    
    public UpgradeBranch19QuestBase()
    {
    }

    static UpgradeBranch19QuestBase()
    {
        // _data is complete when this runs, because field initializers execute before the static
        // constructor body.
        UpgradeBranch19QuestBase._base_class = new QuestBaseclass(typeof (UpgradeBranch19QuestBase), UpgradeBranch19QuestBase._data);
    }

    /// <summary>
    /// Returns the shared static descriptor, with no per-instance state.
    /// </summary>
    public override QuestBaseclass base_class
    {
        get
        {
            return UpgradeBranch19QuestBase._base_class;
        }
    }
}
