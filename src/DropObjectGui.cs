/*
 * A pickup label that follows a dropped object and, once the object is gone, flies toward the
 * inventory button and closes.
 */
using UnityEngine;

public class DropObjectGui : ObjectGuiElement
{
	public UIButtonMessage pick_hover;
	public DropObject obj;
	float _fly_timer;
	public override void init(Transform trans)
	{
		base.init(trans);
		pick_hover.functionName = "pick";
	}
	
	void pick( )
	{
		// Turned off at once so a second hover cannot pick the same object again.
		pick_hover.enabled = false;
		if(obj)
		{
			obj.pick( );
		}
	}

	public override void LateUpdate()
	{
		// A missing tracked transform means the object was picked or destroyed; the label then
		// flies instead of closing like the base class.
		if(!_tracked_transform)
		{
			fly_to_inventory();
		}
		else
		{
			snap_to_transform();
		}
	}

	void fly_to_inventory()
	{
		// Each frame covers 5 × deltaTime of the remaining distance; the label closes after 0.5 s
		// whether or not it has arrived.
		_cached_transform.position = Vector3.Lerp(_cached_transform.position,Config.gui_manager.shop_panel.btn_inventory.transform.position,5*Time.deltaTime);
		_fly_timer+=Time.deltaTime;
		if(_fly_timer>=0.5f)
		{
			close();
		}
	}
}
