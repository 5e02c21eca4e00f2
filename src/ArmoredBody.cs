/// <summary>
/// Empty concrete skill class that inherits everything it does from ArmoredBodyBase.
/// </summary>
public class ArmoredBody : ArmoredBodyBase
{
}
