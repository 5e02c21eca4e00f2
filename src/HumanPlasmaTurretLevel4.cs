/// <summary>
/// HumanPlasmaTurretLevel4 declares no members and relies wholly on its base.
/// </summary>
public class HumanPlasmaTurretLevel4 : HumanPlasmaTurretLevel4Base {
}
