/// <summary>
/// Event carrying a UserPve; clone shares the pve reference, and ToString reads pve.name, so needs
/// non-null pve.
/// </summary>
public class PveEvent : SimpleEvent
{

	public const string PVE3_STARTED = "level1_start";
	public UserPve pve;

	public PveEvent(string type, UserPve pve) : base(type)
	{
		this.pve = pve;
	}
	
	public override SimpleEvent clone()
	{
		return new PveEvent(type, pve);
	}
	
	public override string ToString()
	{
		return string.Format("[{0}] {1} {2}", "PveEvent", type, pve.name);
	}

}
