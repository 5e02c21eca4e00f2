/*
 * Stores one upgrade quest's definition in a static Hashtable and wraps it, with the class type,
 * in the QuestBaseclass that base_class returns. Despite its number, its "_require" entry is
 * "UpgradeBranch1Quest", not "UpgradeBranch80Quest".
 */
using System.Collections;
using UnityEngine;


public class UpgradeBranch81QuestBase : QuestBase
{
  #region class definition

  private static Hashtable _data = new Hashtable
  {
    { "_id", 236 },
    { "_name", "quest_name_upgrade_branch_81" },
    { "_super_class", "QuestBase" },
    { "_icon", "images/quests/{0}/barraks.png" },
    { "_description", "quest_description_upgrade_branch_81" },
    { "_type", (int) QuestEnum.TutorialQuest },
    { "_goals", new QuestGoal[]{
        new QuestGoal(
            "upgrade",
            "barraks",
            1,
            3) } },
    { "_rewards", new RewardData( new Hashtable
  {
    { "complete", new RewardAction ( new RewardRoll[]
    {
      new RewardRoll(
        0,
        new RewardItem[]{
            new RewardItem("gold", 1, 0)
            ,new RewardItem("exp", 10, 0)
          })
    } ) }
  } )
        },
    { "_group", "upgrade_branch" },
    { "_text", "quest_text_upgrade_branch_81" },
    { "_require", new string[]{"UpgradeBranch1Quest"} },
    { "_item_name", "UpgradeBranch81Quest" }
  };


  /// <summary>
  /// Relies on _data being assigned first, because C# runs static field initializers in declaration
  /// order. If this field moved above _data, the constructor would receive null.
  /// </summary>
  public static QuestBaseclass _base_class = new QuestBaseclass(
    typeof(UpgradeBranch81QuestBase),
    _data
    );

  #endregion 


  public override QuestBaseclass base_class { get { return _base_class;} }
}
