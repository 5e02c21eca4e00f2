/// <summary>
/// Event carrying a QuestBaseclass under four tutorial type names. clone builds a new QuestEvent
/// sharing the same quest reference, and ToString reads quest.name, so it throws when quest is
/// null.
/// </summary>
public class QuestEvent : SimpleEvent
{

	public const string PVE3_TUTORIAL = "pve3_tutorial_start";
	public const string TUTORIAL_PVP_TASK = "tutorial_pvp_task";
	public const string TUTORIAL_CAMP_UPGRADE = "tutorial_camp_upgrade";
	public const string SHOCKERS_PRODUCE_TUTORIAL = "shokers_produce_tutorial_start";
	
	public QuestBaseclass quest;

	public QuestEvent(string type, QuestBaseclass quest) : base(type)
	{
		this.quest = quest;
	}
	
	public override SimpleEvent clone()
	{
		return new QuestEvent(type, quest);
	}
	
	public override string ToString()
	{
		return string.Format("[{0}] {1} {2}", "QuestEvent", type, quest.name);
	}

}
