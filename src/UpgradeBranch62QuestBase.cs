/*
 * Holds the data for the upgrade_branch tutorial quest with id 211: one upgrade goal on hg, and 3
 * gold plus 170 exp when complete. It follows UpgradeBranch61Quest through _require. A single
 * QuestBaseclass built from this table is shared by all instances via base_class.
 */
using System.Collections;
using UnityEngine;


public class UpgradeBranch62QuestBase : QuestBase
{
  #region class definition

  /// <summary>
  /// _item_name UpgradeBranch62Quest is what UpgradeBranch63QuestBase lists in _require; change
  /// both together or the chain breaks.
  /// </summary>
  private static Hashtable _data = new Hashtable
  {
    { "_id", 211 },
    { "_name", "quest_name_upgrade_branch_62" },
    { "_super_class", "QuestBase" },
    { "_icon", "images/quests/{0}/hg.png" },
    { "_description", "quest_description_upgrade_branch_62" },
    { "_type", (int) QuestEnum.TutorialQuest },
    { "_goals", new QuestGoal[]{
        new QuestGoal(
            "upgrade",
            "hg",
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
    { "_text", "quest_text_upgrade_branch_62" },
    { "_require", new string[]{"UpgradeBranch61Quest"} },
    { "_item_name", "UpgradeBranch62Quest" }
  };


  /// <summary>
  /// Declared after _data so that the table exists when this static initializer runs.
  /// </summary>
  public static QuestBaseclass _base_class = new QuestBaseclass(
    typeof(UpgradeBranch62QuestBase),
    _data
    );

  #endregion 


  public override QuestBaseclass base_class { get { return _base_class;} }
}
