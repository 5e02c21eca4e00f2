/*
 * Holds a tutorial quest definition whose only goal is "upgrade" on "turret5" (1 and 4). It is
 * gated by "UpgradeBranch40Quest" and rewards "gold" 2 and "exp" 100 under "complete", all through
 * a single shared QuestBaseclass.
 */
using System.Collections;
using UnityEngine;


public class UpgradeBranch41QuestBase : QuestBase
{
  #region class definition

  /// <summary>
  /// _id is 94, and _item_name "UpgradeBranch41Quest" is the string that the next step's _require
  /// refers to.
  /// </summary>
  private static Hashtable _data = new Hashtable
  {
    { "_id", 94 },
    { "_name", "quest_name_upgrade_branch_41" },
    { "_super_class", "QuestBase" },
    { "_icon", "images/quests/{0}/turret5.png" },
    { "_description", "quest_description_upgrade_branch_41" },
    { "_type", (int) QuestEnum.TutorialQuest },
    { "_goals", new QuestGoal[]{
        new QuestGoal(
            "upgrade",
            "turret5",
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
            ,new RewardItem("exp", 100, 0)
          })
    } ) }
  } )
        },
    { "_group", "upgrade_branch" },
    { "_text", "quest_text_upgrade_branch_41" },
    { "_require", new string[]{"UpgradeBranch40Quest"} },
    { "_item_name", "UpgradeBranch41Quest" }
  };


  /// <summary>
  /// It must be declared after _data, or _data would still be null when this initializer runs.
  /// </summary>
  public static QuestBaseclass _base_class = new QuestBaseclass(
    typeof(UpgradeBranch41QuestBase),
    _data
    );

  #endregion 


  /// <summary>
  /// Returns the shared static definition.
  /// </summary>
  public override QuestBaseclass base_class { get { return _base_class;} }
}
