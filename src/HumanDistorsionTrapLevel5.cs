/// <summary>
/// HumanDistorsionTrapLevel5 declares no members and relies wholly on its base.
/// </summary>
public class HumanDistorsionTrapLevel5 : HumanDistorsionTrapLevel5Base {
}
