/// <summary>
/// HumanDistorsionTrapLevel4 declares no members and relies wholly on its base.
/// </summary>
public class HumanDistorsionTrapLevel4 : HumanDistorsionTrapLevel4Base {
}
