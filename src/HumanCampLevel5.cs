/// <summary>
/// HumanCampLevel5 declares no members and relies wholly on HumanCampLevel5Base.
/// </summary>
public class HumanCampLevel5 : HumanCampLevel5Base {
}
