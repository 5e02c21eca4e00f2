/// <summary>
/// HumanWallLevel4 declares no members and relies wholly on HumanWallLevel4Base.
/// </summary>
public class HumanWallLevel4 : HumanWallLevel4Base {
}
