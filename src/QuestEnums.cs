// Quest-data constants: the spellings the quest records use for their "_type" and goal types.
// All "_type" spellings map onto QuestManager.QuestType (Achievement = 0, Quest = 1).

public enum QuestType
{
    primary = (int)QuestManager.QuestType.Achievement,
    secondary = (int)QuestManager.QuestType.Quest,
    guild = (int)QuestManager.QuestType.Quest
}

public enum QuestEnum
{
    DailyQuest = (int)QuestManager.QuestType.Achievement,
    TutorialQuest = (int)QuestManager.QuestType.Quest
}

public enum QuestGoalType
{
    upgrade,
    research,
    steal
}
