/// <summary>
/// HumanCampLevel8 declares no members and relies wholly on HumanCampLevel8Base.
/// </summary>
public class HumanCampLevel8 : HumanCampLevel8Base {
}
