/*
 * Selection tool that shows information for the clicked unit or object on the field.
 */
using UnityEngine;

public class ViewUserTool : ObjectSelectTool
{
	public override void process_click (int x, int y)
	{
		unselect_object();
		// Prefers a unit under the mouse over the object at the clicked cell; natural objects, and
		// those whose execute_view_tool returns false, stay unselected.
		ObjectBase new_object = field.get_unit_at_mouse();
		if (new_object == null) {
			new_object = field.get_object_at(x, y, true);
		}
		
		if (new_object != null
		    && !new_object.is_natural
		    && new_object.execute_view_tool()) {
			
			new_object.on_select(this);
			_last_obj = new_object;
		}
	}
}
