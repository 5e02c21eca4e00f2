/// <summary>
/// HumanClanHallLevel2 declares no members and relies wholly on HumanClanHallLevel2Base.
/// </summary>
public class HumanClanHallLevel2 : HumanClanHallLevel2Base {
}
