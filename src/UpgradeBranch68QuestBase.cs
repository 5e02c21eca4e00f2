/*
 * Holds the data of the upgrade_branch tutorial quest with id 217: one upgrade goal on lab, and 3
 * gold and 190 exp on completion, after UpgradeBranch67Quest. A single QuestBaseclass built from
 * the table is what base_class returns for every instance.
 */
using System.Collections;
using UnityEngine;


public class UpgradeBranch68QuestBase : QuestBase
{
  #region class definition

  /// <summary>
  /// _group upgrade_branch and _type TutorialQuest are the same in every quest of this chain; only
  /// the id, goal, reward and link strings differ.
  /// </summary>
  private static Hashtable _data = new Hashtable
  {
    { "_id", 217 },
    { "_name", "quest_name_upgrade_branch_68" },
    { "_super_class", "QuestBase" },
    { "_icon", "images/quests/{0}/lab.png" },
    { "_description", "quest_description_upgrade_branch_68" },
    { "_type", (int) QuestEnum.TutorialQuest },
    { "_goals", new QuestGoal[]{
        new QuestGoal(
            "upgrade",
            "lab",
            1,
            5) } },
    { "_rewards", new RewardData( new Hashtable
  {
    { "complete", new RewardAction ( new RewardRoll[]
    {
      new RewardRoll(
        0,
        new RewardItem[]{
            new RewardItem("gold", 3, 0)
            ,new RewardItem("exp", 190, 0)
          })
    } ) }
  } )
        },
    { "_group", "upgrade_branch" },
    { "_text", "quest_text_upgrade_branch_68" },
    { "_require", new string[]{"UpgradeBranch67Quest"} },
    { "_item_name", "UpgradeBranch68Quest" }
  };


  /// <summary>
  /// Must follow _data, which static initialization builds first.
  /// </summary>
  public static QuestBaseclass _base_class = new QuestBaseclass(
    typeof(UpgradeBranch68QuestBase),
    _data
    );

  #endregion 


  public override QuestBaseclass base_class { get { return _base_class;} }
}
