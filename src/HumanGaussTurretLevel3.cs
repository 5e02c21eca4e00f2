/// <summary>
/// HumanGaussTurretLevel3 declares no members and relies wholly on its base.
/// </summary>
public class HumanGaussTurretLevel3 : HumanGaussTurretLevel3Base {
}
