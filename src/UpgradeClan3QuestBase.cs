/*
 * Declares one daily quest entirely as data: a static Hashtable of settings, including platform
 * achievement ids, wrapped with the class type in a QuestBaseclass that base_class returns. It
 * gives the largest reward of the three clan entries: 20 gold and 14000 exp, against 3 gold and 10
 * exp, and 5 gold and 700 exp.
 */
using System.Collections;
using UnityEngine;


public class UpgradeClan3QuestBase : QuestBase
{
  #region class definition

  private static Hashtable _data = new Hashtable
  {
    { "_id", 9 },
    { "_name", "quest_name_clan_hall3" },
    { "_super_class", "QuestBase" },
    { "_icon", "HumanExtractor" },
    { "_description", "quest_description_clan_hall3" },
    { "_type", (int) QuestEnum.DailyQuest },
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
            new RewardItem("gold", 20, 0)
            ,new RewardItem("exp", 14000, 0)
          })
    } ) }
  } )
        },
    { "_group", "clan_hall" },
    { "_android_id", "ANDROID_ACHIEVEMENT_ID_009" },
    { "_ios_id", "IOS_ACHIEVEMENT_ID_009" },
    { "_item_name", "UpgradeClan3Quest" }    
  };


  /// <summary>
  /// Static initializers run in declaration order, so _data is ready when this descriptor is
  /// constructed.
  /// </summary>
  public static QuestBaseclass _base_class = new QuestBaseclass(
    typeof(UpgradeClan3QuestBase),
    _data
    );

  #endregion 


  public override QuestBaseclass base_class { get { return _base_class;} }
}
