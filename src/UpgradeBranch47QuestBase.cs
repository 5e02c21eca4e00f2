/*
 * Describes a tutorial quest in static data with one "upgrade" goal on "clan_hall" (numbers 1 and
 * 4). It is gated by "UpgradeBranch46Quest" and pays "gold" 2 and "exp" 120 under "complete", all
 * through one shared QuestBaseclass.
 */
using System.Collections;
using UnityEngine;


public class UpgradeBranch47QuestBase : QuestBase
{
  #region class definition

  /// <summary>
  /// _id is 100. The goal target and the icon file both use "clan_hall", and _require chains to
  /// step 46.
  /// </summary>
  private static Hashtable _data = new Hashtable
  {
    { "_id", 100 },
    { "_name", "quest_name_upgrade_branch_47" },
    { "_super_class", "QuestBase" },
    { "_icon", "images/quests/{0}/clan_hall.png" },
    { "_description", "quest_description_upgrade_branch_47" },
    { "_type", (int) QuestEnum.TutorialQuest },
    { "_goals", new QuestGoal[]{
        new QuestGoal(
            "upgrade",
            "clan_hall",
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
            ,new RewardItem("exp", 120, 0)
          })
    } ) }
  } )
        },
    { "_group", "upgrade_branch" },
    { "_text", "quest_text_upgrade_branch_47" },
    { "_require", new string[]{"UpgradeBranch46Quest"} },
    { "_item_name", "UpgradeBranch47Quest" }
  };


  /// <summary>
  /// Keep this after _data; static initializers run in text order, and _data must already exist
  /// here.
  /// </summary>
  public static QuestBaseclass _base_class = new QuestBaseclass(
    typeof(UpgradeBranch47QuestBase),
    _data
    );

  #endregion 


  /// <summary>
  /// All instances share this one object.
  /// </summary>
  public override QuestBaseclass base_class { get { return _base_class;} }
}
