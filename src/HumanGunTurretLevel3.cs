/// <summary>
/// HumanGunTurretLevel3 declares no members and relies wholly on its base.
/// </summary>
public class HumanGunTurretLevel3 : HumanGunTurretLevel3Base {
}
