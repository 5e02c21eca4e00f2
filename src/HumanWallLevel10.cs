/// <summary>
/// HumanWallLevel10 declares no members and relies wholly on HumanWallLevel10Base.
/// </summary>
public class HumanWallLevel10 : HumanWallLevel10Base {
}
