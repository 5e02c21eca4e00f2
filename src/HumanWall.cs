/// <summary>
/// HumanWall has an empty body, so HumanWallBase supplies all of its behavior.
/// </summary>
public class HumanWall : HumanWallBase {
}
