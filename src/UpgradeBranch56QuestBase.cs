/*
 * Holds the static definition of a tutorial quest whose only goal is "upgrade" on "camp" with 1
 * and 7. It is gated by "UpgradeBranch55Quest" and grants "gold" 3 and "exp" 150 under "complete",
 * all in one shared QuestBaseclass.
 */
using System.Collections;
using UnityEngine;


public class UpgradeBranch56QuestBase : QuestBase
{
  #region class definition

  /// <summary>
  /// _id is 109. "camp" had 6 in step 42 and has 7 here, and _require links to step 55.
  /// </summary>
  private static Hashtable _data = new Hashtable
  {
    { "_id", 109 },
    { "_name", "quest_name_upgrade_branch_56" },
    { "_super_class", "QuestBase" },
    { "_icon", "images/quests/{0}/camp.png" },
    { "_description", "quest_description_upgrade_branch_56" },
    { "_type", (int) QuestEnum.TutorialQuest },
    { "_goals", new QuestGoal[]{
        new QuestGoal(
            "upgrade",
            "camp",
            1,
            7) } },
    { "_rewards", new RewardData( new Hashtable
  {
    { "complete", new RewardAction ( new RewardRoll[]
    {
      new RewardRoll(
        0,
        new RewardItem[]{
            new RewardItem("gold", 3, 0)
            ,new RewardItem("exp", 150, 0)
          })
    } ) }
  } )
        },
    { "_group", "upgrade_branch" },
    { "_text", "quest_text_upgrade_branch_56" },
    { "_require", new string[]{"UpgradeBranch55Quest"} },
    { "_item_name", "UpgradeBranch56Quest" }
  };


  /// <summary>
  /// Keep this below _data; static fields initialize in order, so above it _data would be null.
  /// </summary>
  public static QuestBaseclass _base_class = new QuestBaseclass(
    typeof(UpgradeBranch56QuestBase),
    _data
    );

  #endregion 


  /// <summary>
  /// Returns the single static definition.
  /// </summary>
  public override QuestBaseclass base_class { get { return _base_class;} }
}
