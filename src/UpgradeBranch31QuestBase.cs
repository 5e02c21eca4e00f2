/*
 * Tutorial quest of the upgrade_branch group, held as static data: one "upgrade" goal on
 * extractor, a "complete" reward of 1 gold and 70 exp, and a _require entry naming
 * UpgradeBranch30Quest, matched by that quest's _item_name string.
 */
using System.Collections;
using UnityEngine;


public class UpgradeBranch31QuestBase : QuestBase
{
  #region class definition

  /// <summary>
  /// The whole table goes to QuestBaseclass; its goal passes "extractor", 1 and 9 to QuestGoal.
  /// </summary>
  private static Hashtable _data = new Hashtable
  {
    { "_id", 84 },
    { "_name", "quest_name_upgrade_branch_31" },
    { "_super_class", "QuestBase" },
    { "_icon", "images/quests/{0}/extractor.png" },
    { "_description", "quest_description_upgrade_branch_31" },
    { "_type", (int) QuestEnum.TutorialQuest },
    { "_goals", new QuestGoal[]{
        new QuestGoal(
            "upgrade",
            "extractor",
            1,
            9) } },
    { "_rewards", new RewardData( new Hashtable
  {
    { "complete", new RewardAction ( new RewardRoll[]
    {
      new RewardRoll(
        0,
        new RewardItem[]{
            new RewardItem("gold", 1, 0)
            ,new RewardItem("exp", 70, 0)
          })
    } ) }
  } )
        },
    { "_group", "upgrade_branch" },
    { "_text", "quest_text_upgrade_branch_31" },
    { "_require", new string[]{"UpgradeBranch30Quest"} },
    { "_item_name", "UpgradeBranch31Quest" }
  };


  /// <summary>
  /// Stays below _data because static initializers run in textual order; placed above it, this
  /// would be built from null.
  /// </summary>
  public static QuestBaseclass _base_class = new QuestBaseclass(
    typeof(UpgradeBranch31QuestBase),
    _data
    );

  #endregion 


  public override QuestBaseclass base_class { get { return _base_class;} }
}
