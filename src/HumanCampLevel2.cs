/// <summary>
/// HumanCampLevel2 declares no members and relies wholly on HumanCampLevel2Base.
/// </summary>
public class HumanCampLevel2 : HumanCampLevel2Base {
}
