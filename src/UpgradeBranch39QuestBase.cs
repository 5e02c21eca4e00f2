/*
 * Sets up, as static data, a tutorial quest with one "upgrade" goal on "turret3" (1 and 5), gated
 * by "UpgradeBranch38Quest" and paying "gold" 2 and "exp" 100 under "complete". The table is
 * wrapped once into a shared QuestBaseclass.
 */
using System.Collections;
using UnityEngine;


public class UpgradeBranch39QuestBase : QuestBase
{
  #region class definition

  /// <summary>
  /// _id is 92. The _group value "upgrade_branch" is the same in every step of this chain.
  /// </summary>
  private static Hashtable _data = new Hashtable
  {
    { "_id", 92 },
    { "_name", "quest_name_upgrade_branch_39" },
    { "_super_class", "QuestBase" },
    { "_icon", "images/quests/{0}/turret3.png" },
    { "_description", "quest_description_upgrade_branch_39" },
    { "_type", (int) QuestEnum.TutorialQuest },
    { "_goals", new QuestGoal[]{
        new QuestGoal(
            "upgrade",
            "turret3",
            1,
            5) } },
    { "_rewards", new RewardData( new Hashtable
  {
    { "complete", new RewardAction ( new RewardRoll[]
    {
      new RewardRoll(
        0,
        new RewardItem[]{
            new RewardItem("gold", 2, 0)
            ,new RewardItem("exp", 100, 0)
          })
    } ) }
  } )
        },
    { "_group", "upgrade_branch" },
    { "_text", "quest_text_upgrade_branch_39" },
    { "_require", new string[]{"UpgradeBranch38Quest"} },
    { "_item_name", "UpgradeBranch39Quest" }
  };


  /// <summary>
  /// Static fields initialize in text order, so this has to sit below _data, or it would be passed
  /// null.
  /// </summary>
  public static QuestBaseclass _base_class = new QuestBaseclass(
    typeof(UpgradeBranch39QuestBase),
    _data
    );

  #endregion 


  /// <summary>
  /// Returns the single static definition for all instances.
  /// </summary>
  public override QuestBaseclass base_class { get { return _base_class;} }
}
