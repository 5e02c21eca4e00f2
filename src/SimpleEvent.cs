/// <summary>
/// Base event holding a type string; clone builds a new event with the same type.
/// </summary>
public class SimpleEvent
{
	public string type;

	public SimpleEvent(string type)
	{
		this.type = type;
	}
	
	public virtual SimpleEvent clone()
	{
		return new SimpleEvent(type);
	}
	
	public override string ToString()
	{
		return string.Format("[{0}] {1}", "SimpleEvent", type);
	}
}
