/// <summary>
/// HumanWallLevel2 declares no members and relies wholly on HumanWallLevel2Base.
/// </summary>
public class HumanWallLevel2 : HumanWallLevel2Base {
}
