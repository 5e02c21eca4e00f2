/// <summary>
/// HumanCampLevel3 declares no members and relies wholly on HumanCampLevel3Base.
/// </summary>
public class HumanCampLevel3 : HumanCampLevel3Base {
}
