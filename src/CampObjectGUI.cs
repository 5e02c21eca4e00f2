/*
 * Shows alive unit size over total capacity on a camp object, for example 12/20. On close it
 * removes itself from the GUI manager's camp list.
 */
using UnityEngine;

public class CampObjectGUI : ObjectGuiElement 
{
	public UILabel text;

	public override void init(ObjectBase obj)
	{
		base.init(obj);
		refresh();
	}
	
	public override void refresh()
	{
		text.text = UnitsCapacityManager.get_total_alive_units_size()+"/"+UnitsCapacityManager.get_total_units_capacity();
	}
	
	public override void close()
	{
		base.close ();
		Config.gui_manager._camp_gui.Remove(this);
	}
}
