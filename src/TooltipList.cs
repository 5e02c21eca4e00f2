/// <summary>
/// Maps each tooltip type to a path string, filled once by the static constructor; any other type
/// has no entry.
/// </summary>
public class TooltipList {
	public static System.Collections.Generic.Dictionary<TooltipType, string> list;
    static TooltipList() {
		list = new System.Collections.Generic.Dictionary<TooltipType, string> ();
		list.Add (TooltipType.String,"UIItems/Tooltip");
		list.Add (TooltipType.ScrollDescription,"UIItems/ScrollTooltip");
	}
}
