/*
 * Base for labels that follow a field object on screen. init records the element's transform and
 * the transform to follow. Each LateUpdate maps the followed world position into GUI coordinates,
 * and the element destroys itself once the followed transform is gone. Subclasses can override the
 * tracked position, the per-frame step and the close behaviour.
 */
using UnityEngine;

public class ObjectGuiElement : BaseGuiElement
{
	protected ObjectBase _object;
	protected Transform _cached_transform;
	protected Transform _tracked_transform;
	
	public virtual void init(ObjectBase obj)
	{
		_object = obj;
		_cached_transform = transform;
		// With an ObjectBase, _object is also set, which subclasses such as ObjectArrows check;
		// the Transform overload leaves it unset.
		_tracked_transform = obj.object_transform;
	}
	
	public virtual void init(Transform trans)
	{
		_cached_transform = transform;
		_tracked_transform = trans;
	}

	public virtual void refresh()
	{
		
	}
	
	/// <summary>
	/// Runs after the frame's movement, so the label uses this frame's object position.
	/// </summary>
	public virtual void LateUpdate()
	{
		if(!_tracked_transform)
		{
			close();
			return ;
		}
		snap_to_transform();
	}
	
	protected virtual void snap_to_transform()
	{
		// World to screen pixels, then times the GUI scale, then divided by the game container
		// scale; with screen x 400, GUI scale 1.5 and container scale 2 the local x is 300.
		Vector2 pos = Camera.main.WorldToScreenPoint(obj_position)*Config.gui_manager.current_scale;
		Vector3 game_container_scale = Config.gui_manager.game_container.localScale;
		Vector3 final_pos = new Vector3(pos.x/game_container_scale.x,pos.y/game_container_scale.y,0);
		_cached_transform.localPosition = final_pos;
	}

	protected virtual Vector3 obj_position
	{
		get{ return _tracked_transform.position;}
	}
	public virtual void close()
	{
		GameObject.Destroy(this.gameObject);
	}
}
