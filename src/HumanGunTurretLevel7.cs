/// <summary>
/// HumanGunTurretLevel7 declares no members and relies wholly on its base.
/// </summary>
public class HumanGunTurretLevel7 : HumanGunTurretLevel7Base {
}
