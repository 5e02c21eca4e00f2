/// <summary>
/// HumanElecTurretLevel7 declares no members and relies wholly on its base.
/// </summary>
public class HumanElecTurretLevel7 : HumanElecTurretLevel7Base {
}
