/// <summary>
/// HumanGunTurretLevel4 declares no members and relies wholly on its base.
/// </summary>
public class HumanGunTurretLevel4 : HumanGunTurretLevel4Base {
}
