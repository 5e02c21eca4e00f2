/// <summary>
/// HumanElecTurretLevel5 declares no members and relies wholly on its base.
/// </summary>
public class HumanElecTurretLevel5 : HumanElecTurretLevel5Base {
}
