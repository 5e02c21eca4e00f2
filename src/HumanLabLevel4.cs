/// <summary>
/// HumanLabLevel4 declares no members and relies wholly on HumanLabLevel4Base.
/// </summary>
public class HumanLabLevel4 : HumanLabLevel4Base {
}
