/*
 * Defines a tutorial quest through static data with one "upgrade" goal on "turret3" (numbers 1 and
 * 6). It is unlocked after "UpgradeBranch52Quest" and pays "gold" 2 and "exp" 140 under
 * "complete", all held in a single QuestBaseclass.
 */
using System.Collections;
using UnityEngine;


public class UpgradeBranch53QuestBase : QuestBase
{
  #region class definition

  /// <summary>
  /// _id is 106. "turret3" had 5 in step 39 and has 6 here, and _require chains to step 52.
  /// </summary>
  private static Hashtable _data = new Hashtable
  {
    { "_id", 106 },
    { "_name", "quest_name_upgrade_branch_53" },
    { "_super_class", "QuestBase" },
    { "_icon", "images/quests/{0}/turret3.png" },
    { "_description", "quest_description_upgrade_branch_53" },
    { "_type", (int) QuestEnum.TutorialQuest },
    { "_goals", new QuestGoal[]{
        new QuestGoal(
            "upgrade",
            "turret3",
            1,
            6) } },
    { "_rewards", new RewardData( new Hashtable
  {
    { "complete", new RewardAction ( new RewardRoll[]
    {
      new RewardRoll(
        0,
        new RewardItem[]{
            new RewardItem("gold", 2, 0)
            ,new RewardItem("exp", 140, 0)
          })
    } ) }
  } )
        },
    { "_group", "upgrade_branch" },
    { "_text", "quest_text_upgrade_branch_53" },
    { "_require", new string[]{"UpgradeBranch52Quest"} },
    { "_item_name", "UpgradeBranch53Quest" }
  };


  /// <summary>
  /// Static fields initialize in text order, which is why this has to stay below _data.
  /// </summary>
  public static QuestBaseclass _base_class = new QuestBaseclass(
    typeof(UpgradeBranch53QuestBase),
    _data
    );

  #endregion 


  /// <summary>
  /// Every instance gets this same definition.
  /// </summary>
  public override QuestBaseclass base_class { get { return _base_class;} }
}
