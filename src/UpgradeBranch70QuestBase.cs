/*
 * Holds the data of the upgrade_branch tutorial quest with id 219, the highest id in these files;
 * it upgrades turret6 once and pays 3 gold and 200 exp. It requires UpgradeBranch69Quest. The
 * Hashtable becomes one QuestBaseclass that base_class returns.
 */
using System.Collections;
using UnityEngine;


public class UpgradeBranch70QuestBase : QuestBase
{
  #region class definition

  /// <summary>
  /// The exp here is 200, up from 190 in ids 216 to 218; gold stays 3.
  /// </summary>
  private static Hashtable _data = new Hashtable
  {
    { "_id", 219 },
    { "_name", "quest_name_upgrade_branch_70" },
    { "_super_class", "QuestBase" },
    { "_icon", "images/quests/{0}/turret6.png" },
    { "_description", "quest_description_upgrade_branch_70" },
    { "_type", (int) QuestEnum.TutorialQuest },
    { "_goals", new QuestGoal[]{
        new QuestGoal(
            "upgrade",
            "turret6",
            1,
            5) } },
    { "_rewards", new RewardData( new Hashtable
  {
    { "complete", new RewardAction ( new RewardRoll[]
    {
      new RewardRoll(
        0,
        new RewardItem[]{
            new RewardItem("gold", 3, 0)
            ,new RewardItem("exp", 200, 0)
          })
    } ) }
  } )
        },
    { "_group", "upgrade_branch" },
    { "_text", "quest_text_upgrade_branch_70" },
    { "_require", new string[]{"UpgradeBranch69Quest"} },
    { "_item_name", "UpgradeBranch70Quest" }
  };


  /// <summary>
  /// Must stay below _data, because static fields initialize top to bottom.
  /// </summary>
  public static QuestBaseclass _base_class = new QuestBaseclass(
    typeof(UpgradeBranch70QuestBase),
    _data
    );

  #endregion 


  public override QuestBaseclass base_class { get { return _base_class;} }
}
