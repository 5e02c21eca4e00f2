/// <summary>
/// HumanElecTurretLevel2 declares no members and relies wholly on its base.
/// </summary>
public class HumanElecTurretLevel2 : HumanElecTurretLevel2Base {
}
