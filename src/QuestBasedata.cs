/*
 * Defines nine quest definitions in three groups of three: storage, hq and win. Each is a class
 * that pairs a private static Hashtable of settings with a QuestBaseclass built from that table
 * and its own Type. The six upgrade quests derive from QuestBase and the three win quests from
 * EventQuestBase. Each table's _super_class string names the same base the class declares. Every
 * class overrides base_class to return its static _base_class, so code holding a base reference
 * reaches the concrete class's definition, and all instances of one class share that object.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// Instances carry no fields of their own; their whole definition comes through the overridden
/// base_class.
/// </summary>
public class UpgradeHq1QuestBase : QuestBase {
	
	/// <summary>
	/// As with any collection initializer, each pair goes through Hashtable.Add, so a duplicate key
	/// throws during type initialization. The QuestGoal's last argument climbs across the hq tier:
	/// 2 here, 5 in UpgradeHq2QuestBase and 8 in UpgradeHq3QuestBase. The "complete" reward grows
	/// from 3 gold and 25 exp to 5 and 500, then to 20 and 7000.
	/// </summary>
	private static Hashtable _data = new Hashtable { {"_id", 4}, {"_name", "quest_name_hq1"}, {"_super_class", "QuestBase"}, {"_icon", "HumanExtractor"}, {"_description", "quest_description_hq1"}, {"_type", 0}, {"_goals", new QuestGoal[]{ new QuestGoal( "upgrade", "hg", 1, 2 ), }}, {"_rewards", new RewardData (new Hashtable {{"complete", new RewardAction( new RewardRoll[] { new RewardRoll(0, new RewardItem[]{ new RewardItem( "gold", 3, 0, 0), new RewardItem( "exp", 25, 0, 0), })})}}) }, { "_group", "hq" }, { "_android_id", "ANDROID_ACHIEVEMENT_ID_004" }, { "_ios_id", "IOS_ACHIEVEMENT_ID_004" }, {"_item_name", "UpgradeHq1Quest"} };
	/// <summary>
	/// Declared after _data because static initializers run top to bottom; swapping the two lines
	/// would hand a null table to QuestBaseclass.
	/// </summary>
	public static QuestBaseclass _base_class = new QuestBaseclass(typeof(UpgradeHq1QuestBase), _data);
	
	/// <summary>
	/// The explicit base() runs the base class's parameterless constructor, and no per-instance
	/// setup is added.
	/// </summary>
	public UpgradeHq1QuestBase() : base() {
	}
	
	/// <summary>
	/// Returns the static instance rather than building one, so every UpgradeHq1QuestBase shares
	/// one QuestBaseclass and no allocation happens per call.
	/// </summary>
	public override QuestBaseclass base_class {
		get { return _base_class;}
	}
	
}

public class UpgradeHq2QuestBase : QuestBase {
	
	/// <summary>
	/// The _id values are 1 to 3 for storage, 4 to 6 for hq and 19 to 21 for win, and no two tables
	/// share one.
	/// </summary>
	private static Hashtable _data = new Hashtable { {"_id", 5}, {"_name", "quest_name_hq2"}, {"_super_class", "QuestBase"}, {"_icon", "HumanExtractor"}, {"_description", "quest_description_hq2"}, {"_type", 0}, {"_goals", new QuestGoal[]{ new QuestGoal( "upgrade", "hg", 1, 5 ), }}, {"_rewards", new RewardData (new Hashtable {{"complete", new RewardAction( new RewardRoll[] { new RewardRoll(0, new RewardItem[]{ new RewardItem( "gold", 5, 0, 0), new RewardItem( "exp", 500, 0, 0), })})}}) }, { "_group", "hq" }, { "_android_id", "ANDROID_ACHIEVEMENT_ID_005" }, { "_ios_id", "IOS_ACHIEVEMENT_ID_005" }, {"_item_name", "UpgradeHq2Quest"} };
	public static QuestBaseclass _base_class = new QuestBaseclass(typeof(UpgradeHq2QuestBase), _data);
	
	public UpgradeHq2QuestBase() : base() {
	}
	
	public override QuestBaseclass base_class {
		get { return _base_class;}
	}
	
}

public class UpgradeHq3QuestBase : QuestBase {
	
	/// <summary>
	/// For the upgrade quests, the _android_id and _ios_id suffixes match the _id, as in 006 for
	/// _id 6. For the win quests, the suffix runs 022 to 024 while _id runs 19 to 21.
	/// </summary>
	private static Hashtable _data = new Hashtable { {"_id", 6}, {"_name", "quest_name_hq3"}, {"_super_class", "QuestBase"}, {"_icon", "HumanExtractor"}, {"_description", "quest_description_hq3"}, {"_type", 0}, {"_goals", new QuestGoal[]{ new QuestGoal( "upgrade", "hg", 1, 8 ), }}, {"_rewards", new RewardData (new Hashtable {{"complete", new RewardAction( new RewardRoll[] { new RewardRoll(0, new RewardItem[]{ new RewardItem( "gold", 20, 0, 0), new RewardItem( "exp", 7000, 0, 0), })})}}) }, { "_group", "hq" }, { "_android_id", "ANDROID_ACHIEVEMENT_ID_006" }, { "_ios_id", "IOS_ACHIEVEMENT_ID_006" }, {"_item_name", "UpgradeHq3Quest"} };
	public static QuestBaseclass _base_class = new QuestBaseclass(typeof(UpgradeHq3QuestBase), _data);
	
	public UpgradeHq3QuestBase() : base() {
	}
	
	public override QuestBaseclass base_class {
		get { return _base_class;}
	}
	
}

public class UpgradeStorage1QuestBase : QuestBase {
	
	/// <summary>
	/// Storage goals target "storage" with a last argument of 2, 5 and 10 across the three quests.
	/// </summary>
	private static Hashtable _data = new Hashtable { {"_id", 1}, {"_name", "quest_name_storage1"}, {"_super_class", "QuestBase"}, {"_icon", "HumanExtractor"}, {"_description", "quest_description_storage1"}, {"_type", 0}, {"_goals", new QuestGoal[]{ new QuestGoal( "upgrade", "storage", 1, 2 ), }}, {"_rewards", new RewardData (new Hashtable {{"complete", new RewardAction( new RewardRoll[] { new RewardRoll(0, new RewardItem[]{ new RewardItem( "gold", 3, 0, 0), new RewardItem( "exp", 10, 0, 0), })})}}) }, { "_group", "storage" }, { "_android_id", "ANDROID_ACHIEVEMENT_ID_001" }, { "_ios_id", "IOS_ACHIEVEMENT_ID_001" }, {"_item_name", "UpgradeStorage1Quest"} };
	public static QuestBaseclass _base_class = new QuestBaseclass(typeof(UpgradeStorage1QuestBase), _data);
	
	public UpgradeStorage1QuestBase() : base() {
	}
	
	public override QuestBaseclass base_class {
		get { return _base_class;}
	}
	
}

public class UpgradeStorage2QuestBase : QuestBase {
	
	/// <summary>
	/// The middle storage reward is 5 gold and 150 exp, between 3/10 before it and 20/1500 after
	/// it.
	/// </summary>
	private static Hashtable _data = new Hashtable { {"_id", 2}, {"_name", "quest_name_storage2"}, {"_super_class", "QuestBase"}, {"_icon", "HumanExtractor"}, {"_description", "quest_description_storage2"}, {"_type", 0}, {"_goals", new QuestGoal[]{ new QuestGoal( "upgrade", "storage", 1, 5 ), }}, {"_rewards", new RewardData (new Hashtable {{"complete", new RewardAction( new RewardRoll[] { new RewardRoll(0, new RewardItem[]{ new RewardItem( "gold", 5, 0, 0), new RewardItem( "exp", 150, 0, 0), })})}}) }, { "_group", "storage" }, { "_android_id", "ANDROID_ACHIEVEMENT_ID_002" }, { "_ios_id", "IOS_ACHIEVEMENT_ID_002" }, {"_item_name", "UpgradeStorage2Quest"} };
	public static QuestBaseclass _base_class = new QuestBaseclass(typeof(UpgradeStorage2QuestBase), _data);
	
	public UpgradeStorage2QuestBase() : base() {
	}
	
	public override QuestBaseclass base_class {
		get { return _base_class;}
	}
	
}

public class UpgradeStorage3QuestBase : QuestBase {
	
	private static Hashtable _data = new Hashtable { {"_id", 3}, {"_name", "quest_name_storage3"}, {"_super_class", "QuestBase"}, {"_icon", "HumanExtractor"}, {"_description", "quest_description_storage3"}, {"_type", 0}, {"_goals", new QuestGoal[]{ new QuestGoal( "upgrade", "storage", 1, 10 ), }}, {"_rewards", new RewardData (new Hashtable {{"complete", new RewardAction( new RewardRoll[] { new RewardRoll(0, new RewardItem[]{ new RewardItem( "gold", 20, 0, 0), new RewardItem( "exp", 1500, 0, 0), })})}}) }, { "_group", "storage" }, { "_android_id", "ANDROID_ACHIEVEMENT_ID_003" }, { "_ios_id", "IOS_ACHIEVEMENT_ID_003" }, {"_item_name", "UpgradeStorage3Quest"} };
	public static QuestBaseclass _base_class = new QuestBaseclass(typeof(UpgradeStorage3QuestBase), _data);
	
	public UpgradeStorage3QuestBase() : base() {
	}
	
	public override QuestBaseclass base_class {
		get { return _base_class;}
	}
	
}

/// <summary>
/// Derives from EventQuestBase, and its _super_class entry says the same. The override only
/// compiles if EventQuestBase exposes an overridable base_class of type QuestBaseclass.
/// </summary>
public class Win1QuestBase : EventQuestBase {
	
	/// <summary>
	/// Win goals keep the count in the third argument, with an empty second argument and 0 last.
	/// The count is 25 here, then 250 and 5000, a factor of 10 and then 20.
	/// </summary>
	private static Hashtable _data = new Hashtable { {"_id", 19}, {"_name", "quest_name_win1"}, {"_super_class", "EventQuestBase"}, {"_icon", "HumanExtractor"}, {"_description", "quest_description_win1"}, {"_type", 0}, {"_goals", new QuestGoal[]{ new QuestGoal( "win", "", 25, 0 ), }}, {"_rewards", new RewardData (new Hashtable {{"complete", new RewardAction( new RewardRoll[] { new RewardRoll(0, new RewardItem[]{ new RewardItem( "gold", 3, 0, 0), new RewardItem( "exp", 20, 0, 0), })})}}) }, { "_group", "win" }, { "_android_id", "ANDROID_ACHIEVEMENT_ID_022" }, { "_ios_id", "IOS_ACHIEVEMENT_ID_022" }, {"_item_name", "Win1Quest"} };
	public static QuestBaseclass _base_class = new QuestBaseclass(typeof(Win1QuestBase), _data);
	
	public Win1QuestBase() : base() {
	}
	
	/// <summary>
	/// Callers holding an EventQuestBase reference get this class's own definition through this
	/// getter.
	/// </summary>
	public override QuestBaseclass base_class {
		get { return _base_class;}
	}
	
}

public class Win2QuestBase : EventQuestBase {
	
	private static Hashtable _data = new Hashtable { {"_id", 20}, {"_name", "quest_name_win2"}, {"_super_class", "EventQuestBase"}, {"_icon", "HumanExtractor"}, {"_description", "quest_description_win2"}, {"_type", 0}, {"_goals", new QuestGoal[]{ new QuestGoal( "win", "", 250, 0 ), }}, {"_rewards", new RewardData (new Hashtable {{"complete", new RewardAction( new RewardRoll[] { new RewardRoll(0, new RewardItem[]{ new RewardItem( "gold", 5, 0, 0), new RewardItem( "exp", 125, 0, 0), })})}}) }, { "_group", "win" }, { "_android_id", "ANDROID_ACHIEVEMENT_ID_023" }, { "_ios_id", "IOS_ACHIEVEMENT_ID_023" }, {"_item_name", "Win2Quest"} };
	public static QuestBaseclass _base_class = new QuestBaseclass(typeof(Win2QuestBase), _data);
	
	public Win2QuestBase() : base() {
	}
	
	public override QuestBaseclass base_class {
		get { return _base_class;}
	}
	
}

public class Win3QuestBase : EventQuestBase {
	
	/// <summary>
	/// Largest win tier: 20 gold and 2200 exp, against 3/20 and 5/125 in the two before it.
	/// </summary>
	private static Hashtable _data = new Hashtable { {"_id", 21}, {"_name", "quest_name_win3"}, {"_super_class", "EventQuestBase"}, {"_icon", "HumanExtractor"}, {"_description", "quest_description_win3"}, {"_type", 0}, {"_goals", new QuestGoal[]{ new QuestGoal( "win", "", 5000, 0 ), }}, {"_rewards", new RewardData (new Hashtable {{"complete", new RewardAction( new RewardRoll[] { new RewardRoll(0, new RewardItem[]{ new RewardItem( "gold", 20, 0, 0), new RewardItem( "exp", 2200, 0, 0), })})}}) }, { "_group", "win" }, { "_android_id", "ANDROID_ACHIEVEMENT_ID_024" }, { "_ios_id", "IOS_ACHIEVEMENT_ID_024" }, {"_item_name", "Win3Quest"} };
	public static QuestBaseclass _base_class = new QuestBaseclass(typeof(Win3QuestBase), _data);
	
	public Win3QuestBase() : base() {
	}
	
	public override QuestBaseclass base_class {
		get { return _base_class;}
	}
	
}
