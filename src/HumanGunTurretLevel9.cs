/// <summary>
/// HumanGunTurretLevel9 declares no members and relies wholly on its base.
/// </summary>
public class HumanGunTurretLevel9 : HumanGunTurretLevel9Base {
}
