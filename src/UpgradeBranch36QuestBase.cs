/*
 * Defines one tutorial-type quest purely as static data: a single "upgrade" goal on "storage" with
 * the numbers 1 and 8, gated by "UpgradeBranch35Quest", and "gold" plus "exp" rewards under the
 * "complete" key, all wrapped once into a shared QuestBaseclass.
 */
using System.Collections;
using UnityEngine;


public class UpgradeBranch36QuestBase : QuestBase
{
  #region class definition

  /// <summary>
  /// _id is 89, and _require holds the previous step's _item_name, which links this entry into the
  /// "upgrade_branch" chain.
  /// </summary>
  private static Hashtable _data = new Hashtable
  {
    { "_id", 89 },
    { "_name", "quest_name_upgrade_branch_36" },
    { "_super_class", "QuestBase" },
    { "_icon", "images/quests/{0}/storage.png" },
    { "_description", "quest_description_upgrade_branch_36" },
    { "_type", (int) QuestEnum.TutorialQuest },
    { "_goals", new QuestGoal[]{
        new QuestGoal(
            "upgrade",
            "storage",
            1,
            8) } },
    { "_rewards", new RewardData( new Hashtable
  {
    { "complete", new RewardAction ( new RewardRoll[]
    {
      new RewardRoll(
        0,
        new RewardItem[]{
            new RewardItem("gold", 1, 0)
            ,new RewardItem("exp", 90, 0)
          })
    } ) }
  } )
        },
    { "_group", "upgrade_branch" },
    { "_text", "quest_text_upgrade_branch_36" },
    { "_require", new string[]{"UpgradeBranch35Quest"} },
    { "_item_name", "UpgradeBranch36Quest" }
  };


  /// <summary>
  /// This must stay below _data, because static initializers run in text order; declared above it,
  /// _data would still be null here.
  /// </summary>
  public static QuestBaseclass _base_class = new QuestBaseclass(
    typeof(UpgradeBranch36QuestBase),
    _data
    );

  #endregion 


  /// <summary>
  /// Every instance returns this same static definition.
  /// </summary>
  public override QuestBaseclass base_class { get { return _base_class;} }
}
