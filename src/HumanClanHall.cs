/// <summary>
/// Adds nothing of its own; every member comes from HumanClanHallBase.
/// </summary>
public class HumanClanHall : HumanClanHallBase {
}
