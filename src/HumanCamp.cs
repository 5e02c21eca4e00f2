/// <summary>
/// HumanCamp has an empty body, so HumanCampBase supplies all of its behavior.
/// </summary>
public class HumanCamp : HumanCampBase {
}
