/// <summary>
/// Overrides is_hq to return true; everything else comes from HumanHgBase.
/// </summary>
public class HumanHg : HumanHgBase {

    public override bool is_hq { get { return true; } }

}
