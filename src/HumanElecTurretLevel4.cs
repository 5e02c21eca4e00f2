/// <summary>
/// HumanElecTurretLevel4 declares no members and relies wholly on its base.
/// </summary>
public class HumanElecTurretLevel4 : HumanElecTurretLevel4Base {
}
