/// <summary>
/// HumanGunTurretLevel10 declares no members and relies wholly on its base.
/// </summary>
public class HumanGunTurretLevel10 : HumanGunTurretLevel10Base {
}
