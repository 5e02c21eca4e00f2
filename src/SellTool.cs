/*
 * Selection tool that removes the clicked field object, drawing its highlight in red.
 */
using UnityEngine;

public class SellTool : ObjectSelectTool
{

	public override void process_click (int x, int y) {
		_last_obj = _field.get_object_at(x, y, true);
		if (_last_obj != null) {
			// Destroys the hover clone first, then removes the object from the field before
			// running the building's own destroy.
			Object.Destroy(_clone_obj);
			Config.field.remove_object(_last_obj);
			((BuildingBase)_last_obj).destroy();
		}
	}

	protected override Color color {
		get {
			return Color.red;
		}
	}
}
