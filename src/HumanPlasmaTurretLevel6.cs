/// <summary>
/// HumanPlasmaTurretLevel6 declares no members and relies wholly on its base.
/// </summary>
public class HumanPlasmaTurretLevel6 : HumanPlasmaTurretLevel6Base {
}
