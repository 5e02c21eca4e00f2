/// <summary>
/// HumanDistorsionTrapLevel3 declares no members and relies wholly on its base.
/// </summary>
public class HumanDistorsionTrapLevel3 : HumanDistorsionTrapLevel3Base {
}
