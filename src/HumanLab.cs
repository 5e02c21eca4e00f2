/// <summary>
/// HumanLab has an empty body, so HumanLabBase supplies all of its behavior.
/// </summary>
public class HumanLab : HumanLabBase {
}
