/// <summary>
/// HumanGaussTurretLevel2 declares no members and relies wholly on its base.
/// </summary>
public class HumanGaussTurretLevel2 : HumanGaussTurretLevel2Base {
}
