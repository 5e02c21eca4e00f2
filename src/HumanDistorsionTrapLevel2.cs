/// <summary>
/// HumanDistorsionTrapLevel2 declares no members and relies wholly on its base.
/// </summary>
public class HumanDistorsionTrapLevel2 : HumanDistorsionTrapLevel2Base {
}
