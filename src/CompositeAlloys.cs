/// <summary>
/// Empty concrete skill class; all its behaviour comes from CompositeAlloysBase.
/// </summary>
public class CompositeAlloys : CompositeAlloysBase
{
}
