/// <summary>
/// HumanGunTurretLevel2 declares no members and relies wholly on its base.
/// </summary>
public class HumanGunTurretLevel2 : HumanGunTurretLevel2Base {
}
