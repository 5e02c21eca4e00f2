/// <summary>
/// HumanGunTurretLevel8 declares no members and relies wholly on its base.
/// </summary>
public class HumanGunTurretLevel8 : HumanGunTurretLevel8Base {
}
