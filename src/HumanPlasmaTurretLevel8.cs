/// <summary>
/// HumanPlasmaTurretLevel8 declares no members and relies wholly on its base.
/// </summary>
public class HumanPlasmaTurretLevel8 : HumanPlasmaTurretLevel8Base {
}
