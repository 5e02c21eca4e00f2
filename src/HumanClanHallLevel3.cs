/// <summary>
/// HumanClanHallLevel3 declares no members and relies wholly on HumanClanHallLevel3Base.
/// </summary>
public class HumanClanHallLevel3 : HumanClanHallLevel3Base {
}
