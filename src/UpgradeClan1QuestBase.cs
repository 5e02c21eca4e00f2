/*
 * Defines one daily quest as a static Hashtable and wraps it, with the class type, in a
 * QuestBaseclass returned by base_class. It has no "_require" key but carries "_android_id" and
 * "_ios_id" strings. Its "_icon" is a plain name with no {0} placeholder.
 */
using System.Collections;
using UnityEngine;


public class UpgradeClan1QuestBase : QuestBase
{
  #region class definition

  /// <summary>
  /// The "_group" value "clan_hall" is shared with UpgradeClan2QuestBase and UpgradeClan3QuestBase,
  /// which have the same goal target with larger fourth values.
  /// </summary>
  private static Hashtable _data = new Hashtable
  {
    { "_id", 7 },
    { "_name", "quest_name_clan_hall1" },
    { "_super_class", "QuestBase" },
    { "_icon", "HumanExtractor" },
    { "_description", "quest_description_clan_hall1" },
    { "_type", (int) QuestEnum.DailyQuest },
    { "_goals", new QuestGoal[]{
        new QuestGoal(
            "upgrade",
            "clan_hall",
            1,
            1) } },
    { "_rewards", new RewardData( new Hashtable
  {
    { "complete", new RewardAction ( new RewardRoll[]
    {
      new RewardRoll(
        0,
        new RewardItem[]{
            new RewardItem("gold", 3, 0)
            ,new RewardItem("exp", 10, 0)
          })
    } ) }
  } )
        },
    { "_group", "clan_hall" },
    { "_android_id", "ANDROID_ACHIEVEMENT_ID_007" },
    { "_ios_id", "IOS_ACHIEVEMENT_ID_007" },
    { "_item_name", "UpgradeClan1Quest" }    
  };


  public static QuestBaseclass _base_class = new QuestBaseclass(
    typeof(UpgradeClan1QuestBase),
    _data
    );

  #endregion 


  public override QuestBaseclass base_class { get { return _base_class;} }
}
