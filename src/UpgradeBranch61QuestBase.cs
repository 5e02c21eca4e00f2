/*
 * Defines the upgrade_branch tutorial quest with id 210, the only one here whose goal targets
 * storage; it pays 3 gold and 170 exp on completion. The definition is one static Hashtable that
 * the QuestBaseclass below wraps and base_class returns for every instance.
 */
using System.Collections;
using UnityEngine;


public class UpgradeBranch61QuestBase : QuestBase
{
  #region class definition

  /// <summary>
  /// The _icon path keeps a {0} slot for a format call elsewhere; the keys _name, _description and
  /// _text are language keys, not display text.
  /// </summary>
  private static Hashtable _data = new Hashtable
  {
    { "_id", 210 },
    { "_name", "quest_name_upgrade_branch_61" },
    { "_super_class", "QuestBase" },
    { "_icon", "images/quests/{0}/storage.png" },
    { "_description", "quest_description_upgrade_branch_61" },
    { "_type", (int) QuestEnum.TutorialQuest },
    { "_goals", new QuestGoal[]{
        new QuestGoal(
            "upgrade",
            "storage",
            1,
            10) } },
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
    { "_text", "quest_text_upgrade_branch_61" },
    { "_require", new string[]{"UpgradeBranch60Quest"} },
    { "_item_name", "UpgradeBranch61Quest" }
  };


  /// <summary>
  /// Keep below _data: initializers run in declaration order.
  /// </summary>
  public static QuestBaseclass _base_class = new QuestBaseclass(
    typeof(UpgradeBranch61QuestBase),
    _data
    );

  #endregion 


  public override QuestBaseclass base_class { get { return _base_class;} }
}
