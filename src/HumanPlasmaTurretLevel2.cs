/// <summary>
/// HumanPlasmaTurretLevel2 declares no members and relies wholly on its base.
/// </summary>
public class HumanPlasmaTurretLevel2 : HumanPlasmaTurretLevel2Base {
}
