/// <summary>
/// Scroll types with no class of their own: base_class returns null.
/// </summary>
public class ScrollBase
{
    public virtual Baseclass base_class
    {
        get { return null; }
    }
}

public class SkillScrollBase : ScrollBase
{
    public SkillScrollBase()
        : base()
    { }
}
