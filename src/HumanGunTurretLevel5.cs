/// <summary>
/// HumanGunTurretLevel5 declares no members and relies wholly on its base.
/// </summary>
public class HumanGunTurretLevel5 : HumanGunTurretLevel5Base {
}
