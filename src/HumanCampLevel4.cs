/// <summary>
/// HumanCampLevel4 declares no members and relies wholly on HumanCampLevel4Base.
/// </summary>
public class HumanCampLevel4 : HumanCampLevel4Base {
}
