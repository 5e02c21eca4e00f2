/// <summary>
/// HumanWallLevel5 declares no members and relies wholly on HumanWallLevel5Base.
/// </summary>
public class HumanWallLevel5 : HumanWallLevel5Base {
}
