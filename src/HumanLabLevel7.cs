/// <summary>
/// HumanLabLevel7 declares no members and relies wholly on HumanLabLevel7Base.
/// </summary>
public class HumanLabLevel7 : HumanLabLevel7Base {
}
