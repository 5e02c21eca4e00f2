/// <summary>
/// HumanDron has an empty body, so HumanDronBase supplies all of its behavior.
/// </summary>
public class HumanDron : HumanDronBase {
}
