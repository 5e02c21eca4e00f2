/*
 * Describes a tutorial quest as static data: the only goal is "upgrade" on "wall" (1 and 4), gated
 * by "UpgradeBranch53Quest", with "gold" 2 and "exp" 150 under "complete", all wrapped once into a
 * shared QuestBaseclass.
 */
using System.Collections;
using UnityEngine;


public class UpgradeBranch54QuestBase : QuestBase
{
  #region class definition

  /// <summary>
  /// _id is 107. "wall" had 3 in step 40 and has 4 here, and _require names step 53.
  /// </summary>
  private static Hashtable _data = new Hashtable
  {
    { "_id", 107 },
    { "_name", "quest_name_upgrade_branch_54" },
    { "_super_class", "QuestBase" },
    { "_icon", "images/quests/{0}/wall.png" },
    { "_description", "quest_description_upgrade_branch_54" },
    { "_type", (int) QuestEnum.TutorialQuest },
    { "_goals", new QuestGoal[]{
        new QuestGoal(
            "upgrade",
            "wall",
            1,
            4) } },
    { "_rewards", new RewardData( new Hashtable
  {
    { "complete", new RewardAction ( new RewardRoll[]
    {
      new RewardRoll(
        0,
        new RewardItem[]{
            new RewardItem("gold", 2, 0)
            ,new RewardItem("exp", 150, 0)
          })
    } ) }
  } )
        },
    { "_group", "upgrade_branch" },
    { "_text", "quest_text_upgrade_branch_54" },
    { "_require", new string[]{"UpgradeBranch53Quest"} },
    { "_item_name", "UpgradeBranch54Quest" }
  };


  /// <summary>
  /// It depends on _data being set first, so it must keep its position after it.
  /// </summary>
  public static QuestBaseclass _base_class = new QuestBaseclass(
    typeof(UpgradeBranch54QuestBase),
    _data
    );

  #endregion 


  /// <summary>
  /// Returns the same static definition to all instances.
  /// </summary>
  public override QuestBaseclass base_class { get { return _base_class;} }
}
