/// <summary>
/// HumanPlasmaTurretLevel5 declares no members and relies wholly on its base.
/// </summary>
public class HumanPlasmaTurretLevel5 : HumanPlasmaTurretLevel5Base {
}
