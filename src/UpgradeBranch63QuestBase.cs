/*
 * Declares the upgrade_branch tutorial quest with id 212: one upgrade goal on turret1, with 3 gold
 * and 170 exp on completion, required after UpgradeBranch62Quest. The static table is wrapped once
 * in QuestBaseclass, and base_class exposes that descriptor.
 */
using System.Collections;
using UnityEngine;


public class UpgradeBranch63QuestBase : QuestBase
{
  #region class definition

  /// <summary>
  /// The same reward shape is used across the chain: a "complete" action holding one RewardRoll
  /// with a gold item and an exp item.
  /// </summary>
  private static Hashtable _data = new Hashtable
  {
    { "_id", 212 },
    { "_name", "quest_name_upgrade_branch_63" },
    { "_super_class", "QuestBase" },
    { "_icon", "images/quests/{0}/turret1.png" },
    { "_description", "quest_description_upgrade_branch_63" },
    { "_type", (int) QuestEnum.TutorialQuest },
    { "_goals", new QuestGoal[]{
        new QuestGoal(
            "upgrade",
            "turret1",
            1,
            8) } },
    { "_rewards", new RewardData( new Hashtable
  {
    { "complete", new RewardAction ( new RewardRoll[]
    {
      new RewardRoll(
        0,
        new RewardItem[]{
            new RewardItem("gold", 3, 0)
            ,new RewardItem("exp", 170, 0)
          })
    } ) }
  } )
        },
    { "_group", "upgrade_branch" },
    { "_text", "quest_text_upgrade_branch_63" },
    { "_require", new string[]{"UpgradeBranch62Quest"} },
    { "_item_name", "UpgradeBranch63Quest" }
  };


  /// <summary>
  /// Order matters: moved above _data, this would be passed null, because static initializers run
  /// in text order.
  /// </summary>
  public static QuestBaseclass _base_class = new QuestBaseclass(
    typeof(UpgradeBranch63QuestBase),
    _data
    );

  #endregion 


  public override QuestBaseclass base_class { get { return _base_class;} }
}
