/*
 * Quest 117 is defined by a static Hashtable and a QuestBaseclass that wraps it with the class
 * type.
 */
using System.Collections;

public class BuildBranch8QuestBase : QuestBase
{
	/// <summary>
	/// The "_require" entry is "BuildBranch3Quest" even though id 117 follows 116, so requirement
	/// order does not track id order here; the goal is one "turret5" upgrade.
	/// </summary>
	private static Hashtable _data = new Hashtable
	{
        { "_id", 117 },
        { "_name", "quest_name_build_branch_8" },
        { "_super_class", "QuestBase" },
        { "_icon", "images/quests/{0}/turret5.png" },
        { "_description", "quest_description_build_branch_8" },
        { "_type", 1 },
		{ "_goals", new QuestGoal[] { new QuestGoal("upgrade", "turret5", 1) } },
        { "_rewards", new RewardData(new Hashtable 
             {
        		{ "complete", new RewardAction(new RewardRoll[] {
						      new RewardRoll(0,new RewardItem[] {
							new RewardItem("gold",1 ),
							new RewardItem("exp",50 )}
						                               )
			 })}
             }
        )},
        { "_group", "build_branch" },
        { "_text", "quest_text_build_branch_8" },
		{ "_require", new string[] { "BuildBranch3Quest" } },
        { "_item_name", "BuildBranch8Quest" },
    };

	public static QuestBaseclass _base_class = new QuestBaseclass(typeof(BuildBranch8QuestBase),_data);
	/// <summary>
	/// Hands back the one static QuestBaseclass shared by all instances.
	/// </summary>
	public override QuestBaseclass base_class {get{ return _base_class;}} 
}
