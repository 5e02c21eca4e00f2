/// <summary>
/// HumanPlasmaTurretLevel7 declares no members and relies wholly on its base.
/// </summary>
public class HumanPlasmaTurretLevel7 : HumanPlasmaTurretLevel7Base {
}
