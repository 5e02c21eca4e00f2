/// <summary>
/// HumanGunTurretLevel6 declares no members and relies wholly on its base.
/// </summary>
public class HumanGunTurretLevel6 : HumanGunTurretLevel6Base {
}
