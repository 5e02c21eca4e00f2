/// <summary>
/// HumanClanHallLevel4 declares no members and relies wholly on HumanClanHallLevel4Base.
/// </summary>
public class HumanClanHallLevel4 : HumanClanHallLevel4Base {
}
