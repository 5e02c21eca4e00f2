/// <summary>
/// HumanWallLevel8 declares no members and relies wholly on HumanWallLevel8Base.
/// </summary>
public class HumanWallLevel8 : HumanWallLevel8Base {
}
