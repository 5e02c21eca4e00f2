/// <summary>
/// HumanWallLevel3 declares no members and relies wholly on HumanWallLevel3Base.
/// </summary>
public class HumanWallLevel3 : HumanWallLevel3Base {
}
