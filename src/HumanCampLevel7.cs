/// <summary>
/// HumanCampLevel7 declares no members and relies wholly on HumanCampLevel7Base.
/// </summary>
public class HumanCampLevel7 : HumanCampLevel7Base {
}
