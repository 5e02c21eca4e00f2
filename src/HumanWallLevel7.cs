/// <summary>
/// HumanWallLevel7 declares no members and relies wholly on HumanWallLevel7Base.
/// </summary>
public class HumanWallLevel7 : HumanWallLevel7Base {
}
