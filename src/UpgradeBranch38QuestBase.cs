/*
 * Holds the static definition of a tutorial quest whose only goal is "upgrade" on "turret1" with 1
 * and 6, which requires "UpgradeBranch37Quest", and which grants "gold" 1 and "exp" 100 under the
 * "complete" key through one shared QuestBaseclass.
 */
using System.Collections;
using UnityEngine;


public class UpgradeBranch38QuestBase : QuestBase
{
  #region class definition

  /// <summary>
  /// _id is 91; the single RewardRoll carries both reward items, and _require points at the prior
  /// step's _item_name.
  /// </summary>
  private static Hashtable _data = new Hashtable
  {
    { "_id", 91 },
    { "_name", "quest_name_upgrade_branch_38" },
    { "_super_class", "QuestBase" },
    { "_icon", "images/quests/{0}/turret1.png" },
    { "_description", "quest_description_upgrade_branch_38" },
    { "_type", (int) QuestEnum.TutorialQuest },
    { "_goals", new QuestGoal[]{
        new QuestGoal(
            "upgrade",
            "turret1",
            1,
            6) } },
    { "_rewards", new RewardData( new Hashtable
  {
    { "complete", new RewardAction ( new RewardRoll[]
    {
      new RewardRoll(
        0,
        new RewardItem[]{
            new RewardItem("gold", 1, 0)
            ,new RewardItem("exp", 100, 0)
          })
    } ) }
  } )
        },
    { "_group", "upgrade_branch" },
    { "_text", "quest_text_upgrade_branch_38" },
    { "_require", new string[]{"UpgradeBranch37Quest"} },
    { "_item_name", "UpgradeBranch38Quest" }
  };


  /// <summary>
  /// It is built from _data, so it must keep its place after _data; static initializers run in
  /// declaration order.
  /// </summary>
  public static QuestBaseclass _base_class = new QuestBaseclass(
    typeof(UpgradeBranch38QuestBase),
    _data
    );

  #endregion 


  /// <summary>
  /// Each instance returns the same shared object.
  /// </summary>
  public override QuestBaseclass base_class { get { return _base_class;} }
}
