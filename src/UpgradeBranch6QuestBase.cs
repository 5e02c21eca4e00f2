/*
 * Defines the upgrade_branch tutorial quest with id 59, which comes straight after id 58 in
 * UpgradeBranch5QuestBase. Its goal is one upgrade of extractor, and it pays 1 gold and 20 exp on
 * completion. The table is wrapped by QuestBaseclass and shared through base_class.
 */
using System.Collections;
using UnityEngine;


public class UpgradeBranch6QuestBase : QuestBase
{
  #region class definition

  /// <summary>
  /// _require names UpgradeBranch5Quest, the _item_name in UpgradeBranch5QuestBase; this quest's
  /// own name is UpgradeBranch6Quest.
  /// </summary>
  private static Hashtable _data = new Hashtable
  {
    { "_id", 59 },
    { "_name", "quest_name_upgrade_branch_6" },
    { "_super_class", "QuestBase" },
    { "_icon", "images/quests/{0}/extractor.png" },
    { "_description", "quest_description_upgrade_branch_6" },
    { "_type", (int) QuestEnum.TutorialQuest },
    { "_goals", new QuestGoal[]{
        new QuestGoal(
            "upgrade",
            "extractor",
            1,
            4) } },
    { "_rewards", new RewardData( new Hashtable
  {
    { "complete", new RewardAction ( new RewardRoll[]
    {
      new RewardRoll(
        0,
        new RewardItem[]{
            new RewardItem("gold", 1, 0)
            ,new RewardItem("exp", 20, 0)
          })
    } ) }
  } )
        },
    { "_group", "upgrade_branch" },
    { "_text", "quest_text_upgrade_branch_6" },
    { "_require", new string[]{"UpgradeBranch5Quest"} },
    { "_item_name", "UpgradeBranch6Quest" }
  };


  /// <summary>
  /// Declared after _data so that the table is built before this initializer runs.
  /// </summary>
  public static QuestBaseclass _base_class = new QuestBaseclass(
    typeof(UpgradeBranch6QuestBase),
    _data
    );

  #endregion 


  public override QuestBaseclass base_class { get { return _base_class;} }
}
