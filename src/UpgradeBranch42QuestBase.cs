/*
 * Defines, as static data, a tutorial quest with one "upgrade" goal on "camp" (numbers 1 and 6),
 * gated by "UpgradeBranch41Quest", paying "gold" 2 and "exp" 110 under "complete", and wrapped
 * once into a shared QuestBaseclass.
 */
using System.Collections;
using UnityEngine;


public class UpgradeBranch42QuestBase : QuestBase
{
  #region class definition

  /// <summary>
  /// _id is 95. The one RewardRoll has 0 as its first argument and holds both items, and _require
  /// links to step 41.
  /// </summary>
  private static Hashtable _data = new Hashtable
  {
    { "_id", 95 },
    { "_name", "quest_name_upgrade_branch_42" },
    { "_super_class", "QuestBase" },
    { "_icon", "images/quests/{0}/camp.png" },
    { "_description", "quest_description_upgrade_branch_42" },
    { "_type", (int) QuestEnum.TutorialQuest },
    { "_goals", new QuestGoal[]{
        new QuestGoal(
            "upgrade",
            "camp",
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
            ,new RewardItem("exp", 110, 0)
          })
    } ) }
  } )
        },
    { "_group", "upgrade_branch" },
    { "_text", "quest_text_upgrade_branch_42" },
    { "_require", new string[]{"UpgradeBranch41Quest"} },
    { "_item_name", "UpgradeBranch42Quest" }
  };


  /// <summary>
  /// Static initializers run in order, so keeping this below _data means it receives the filled
  /// table.
  /// </summary>
  public static QuestBaseclass _base_class = new QuestBaseclass(
    typeof(UpgradeBranch42QuestBase),
    _data
    );

  #endregion 


  /// <summary>
  /// All instances return this one definition.
  /// </summary>
  public override QuestBaseclass base_class { get { return _base_class;} }
}
