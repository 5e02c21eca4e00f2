/// <summary>
/// HumanPlasmaTurretLevel9 declares no members and relies wholly on its base.
/// </summary>
public class HumanPlasmaTurretLevel9 : HumanPlasmaTurretLevel9Base {
}
