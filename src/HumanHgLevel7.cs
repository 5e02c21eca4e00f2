/// <summary>
/// HumanHgLevel7 declares no members and relies wholly on HumanHgLevel7Base.
/// </summary>
public class HumanHgLevel7 : HumanHgLevel7Base {
}
