/// <summary>
/// HumanElecTurretLevel3 declares no members and relies wholly on its base.
/// </summary>
public class HumanElecTurretLevel3 : HumanElecTurretLevel3Base {
}
