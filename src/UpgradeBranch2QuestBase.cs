/*
 * Tutorial quest of the upgrade_branch group, held as static data: one "upgrade" goal on storage,
 * a "complete" reward of 1 gold and 10 exp, and a _require entry naming UpgradeBranch80Quest,
 * matched by that quest's _item_name string.
 */
using System.Collections;
using UnityEngine;


public class UpgradeBranch2QuestBase : QuestBase
{
  #region class definition

  /// <summary>
  /// The whole table goes to QuestBaseclass; its goal passes "storage", 1 and 2 to QuestGoal.
  /// </summary>
  private static Hashtable _data = new Hashtable
  {
    { "_id", 55 },
    { "_name", "quest_name_upgrade_branch_2" },
    { "_super_class", "QuestBase" },
    { "_icon", "images/quests/{0}/storage.png" },
    { "_description", "quest_description_upgrade_branch_2" },
    { "_type", (int) QuestEnum.TutorialQuest },
    { "_goals", new QuestGoal[]{
        new QuestGoal(
            "upgrade",
            "storage",
            1,
            2) } },
    { "_rewards", new RewardData( new Hashtable
  {
    { "complete", new RewardAction ( new RewardRoll[]
    {
      new RewardRoll(
        0,
        new RewardItem[]{
            new RewardItem("gold", 1, 0)
            ,new RewardItem("exp", 10, 0)
          })
    } ) }
  } )
        },
    { "_group", "upgrade_branch" },
    { "_text", "quest_text_upgrade_branch_2" },
    { "_require", new string[]{"UpgradeBranch80Quest"} },
    { "_item_name", "UpgradeBranch2Quest" }
  };


  /// <summary>
  /// Stays below _data because static initializers run in textual order; placed above it, this
  /// would be built from null.
  /// </summary>
  public static QuestBaseclass _base_class = new QuestBaseclass(
    typeof(UpgradeBranch2QuestBase),
    _data
    );

  #endregion 


  public override QuestBaseclass base_class { get { return _base_class;} }
}
