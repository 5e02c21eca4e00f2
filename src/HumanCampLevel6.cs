/// <summary>
/// HumanCampLevel6 declares no members and relies wholly on HumanCampLevel6Base.
/// </summary>
public class HumanCampLevel6 : HumanCampLevel6Base {
}
