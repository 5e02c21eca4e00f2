/// <summary>
/// Adds no members; all its behaviour is inherited from WeaknessScrollBase.
/// </summary>
public class WeaknessScroll : WeaknessScrollBase {
}
