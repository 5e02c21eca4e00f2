/// <summary>
/// HumanClanHallLevel5 declares no members and relies wholly on HumanClanHallLevel5Base.
/// </summary>
public class HumanClanHallLevel5 : HumanClanHallLevel5Base {
}
