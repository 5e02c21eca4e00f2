/// <summary>
/// HumanHgLevel4 declares no members and relies wholly on HumanHgLevel4Base.
/// </summary>
public class HumanHgLevel4 : HumanHgLevel4Base {
}
