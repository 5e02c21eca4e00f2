/*
 * Base for tools that pick a field object. A click clears the previous selection and then, for the
 * player's own user, selects the object at the cell if its execute_tool returns true. The
 * selection is kept in _last_obj, exposed as target_object and released on destroy.
 */
using UnityEngine;

public class ObjectSelectTool : BaseTool
{
    protected ObjectBase _last_obj;
    protected GameObject _clone_obj;

    public override void process_move(int x, int y)
    {
    }
        
    public override void process_click(int x, int y)
    {
        unselect_object();
        if (Config.is_player_user())
        {
            var obj = _field.get_object_at(x, y, true);

            if (obj != null)
            {
                if (obj.execute_tool())
                {
                    obj.on_select(this);
                    _last_obj = obj;
                }
            }
        }
    }

    protected virtual Color color
    {
        get { return Color.cyan; }
    }
	
	protected virtual bool is_valid_object(BuildingBase obj)
	{
		return true;
	}

	protected virtual void unselect_object()
	{
		if (_last_obj)
		{
			// on_deselect is told about this tool before the reference is cleared.
			_last_obj.on_deselect(this);
			_last_obj = null;
		}
	}

	public override void process_destroy()
	{
	    unselect_object();
	}

    public override ObjectBase target_object
    {
        get { return _last_obj; }
    }
}
