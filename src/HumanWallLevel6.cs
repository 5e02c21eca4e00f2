/// <summary>
/// HumanWallLevel6 declares no members and relies wholly on HumanWallLevel6Base.
/// </summary>
public class HumanWallLevel6 : HumanWallLevel6Base {
}
