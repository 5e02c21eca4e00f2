/// <summary>
/// HumanElecTurretLevel6 declares no members and relies wholly on its base.
/// </summary>
public class HumanElecTurretLevel6 : HumanElecTurretLevel6Base {
}
