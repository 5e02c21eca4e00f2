/// <summary>
/// HumanPlasmaTurretLevel3 declares no members and relies wholly on its base.
/// </summary>
public class HumanPlasmaTurretLevel3 : HumanPlasmaTurretLevel3Base {
}
