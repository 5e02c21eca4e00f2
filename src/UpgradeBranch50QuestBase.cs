/*
 * Describes a tutorial quest through static data: one "upgrade" goal on "storage" with 1 and 9,
 * unlocked after "UpgradeBranch49Quest", paying "gold" 2 and "exp" 130 under "complete", and
 * wrapped once into a shared QuestBaseclass.
 */
using System.Collections;
using UnityEngine;


public class UpgradeBranch50QuestBase : QuestBase
{
  #region class definition

  /// <summary>
  /// _id is 103. The target "storage" appears again here with 9 as the goal's last number, compared
  /// with 8 in step 36.
  /// </summary>
  private static Hashtable _data = new Hashtable
  {
    { "_id", 103 },
    { "_name", "quest_name_upgrade_branch_50" },
    { "_super_class", "QuestBase" },
    { "_icon", "images/quests/{0}/storage.png" },
    { "_description", "quest_description_upgrade_branch_50" },
    { "_type", (int) QuestEnum.TutorialQuest },
    { "_goals", new QuestGoal[]{
        new QuestGoal(
            "upgrade",
            "storage",
            1,
            9) } },
    { "_rewards", new RewardData( new Hashtable
  {
    { "complete", new RewardAction ( new RewardRoll[]
    {
      new RewardRoll(
        0,
        new RewardItem[]{
            new RewardItem("gold", 2, 0)
            ,new RewardItem("exp", 130, 0)
          })
    } ) }
  } )
        },
    { "_group", "upgrade_branch" },
    { "_text", "quest_text_upgrade_branch_50" },
    { "_require", new string[]{"UpgradeBranch49Quest"} },
    { "_item_name", "UpgradeBranch50Quest" }
  };


  /// <summary>
  /// It must be declared after _data, because the static fields initialize in text order.
  /// </summary>
  public static QuestBaseclass _base_class = new QuestBaseclass(
    typeof(UpgradeBranch50QuestBase),
    _data
    );

  #endregion 


  /// <summary>
  /// Returns the single static definition.
  /// </summary>
  public override QuestBaseclass base_class { get { return _base_class;} }
}
