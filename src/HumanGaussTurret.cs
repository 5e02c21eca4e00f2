/// <summary>
/// HumanGaussTurret has an empty body, so HumanGaussTurretBase supplies everything.
/// </summary>
public class HumanGaussTurret : HumanGaussTurretBase {
}
