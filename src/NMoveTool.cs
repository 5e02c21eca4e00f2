/*
 * Selects objects on the field and lets a movable building be dragged to a new cell. A click
 * selects what lies under the pointer, preferring a unit. For a movable building it also shows the
 * highlight, the move arrows and, for walls, a wall preview. A press near the selected building
 * lifts it off the grid on the first drag and records its start cell. Moves keep the offset of the
 * press point. A release commits the move with a "move" request, re-adds the building if its cell
 * is unchanged, or flags it as sitting on another building. Clicking elsewhere or destroying the
 * tool returns an unfinished move to its start cell.
 */
using System;
using UnityEngine;
using System.Collections;
using Object = UnityEngine.Object;


public delegate void OnSelect(ObjectBase bld);

public class NMoveTool : ObjectSelectTool
{
    private Transform _cursor;
    private Material _material;
    private GameObject _arrows;
    private bool _clicked;
    private bool _moving;
    /// <summary>
    /// While set, presses and releases are ignored, and only clicks on this object get through.
    /// </summary>
    private ObjectBase _selection_locked_object=null;

    private GameObject _wall;

    /// <summary>
    /// Cell recorded at the first lift of a move; a cancel restores it.
    /// </summary>
    private int _start_x;
    private int _start_y;

    /// <summary>
    /// Offset between the object's origin and the pressed cell. An object at (5,5) pressed at
    /// (6.4,7.2) gives (-1,-2), so moving to (9,9) puts it at (8,7).
    /// </summary>
    private int _delta_x;
	private int _delta_y;
    /// <summary>
    /// Stays true from the first lift until a drop succeeds or the move is undone, so later drags
    /// do not clear the grid again.
    /// </summary>
    private bool _first_move;
    /// <summary>
    /// True after a rejected drop; it keeps the highlight red and the menu hidden.
    /// </summary>
    private bool _is_on_building;
    
    public OnSelect on_select;

    public NMoveTool()
    {
        _cursor = ResourcesManager.GetInstatinatedPrefab("Prefubs/Misc/highlight").transform;

        _material = _cursor.GetComponent<MeshRenderer>().sharedMaterial;

        var col = Color.green;
        col.a = 0.5f;
        _material.SetColor("_Color", col);

        _cursor.gameObject.SetActive(false);
        _first_move = false;
        _is_on_building = false;

    }
    public void lock_selection(ObjectBase obj)
    {
        _selection_locked_object = obj;
    }

    public void unlock_selection()
    {
        _selection_locked_object = null;
    }

    public override bool can_drag
    {
        get { return !_moving; }
    }

    public override void process_mouse_down(float x, float y)
    {
		if (_selection_locked_object || this.is_unit_selected)
		{
			return;
		}

        if (!_moving && _last_obj && _last_obj.base_class.move && _field.drag_in_radius(x, y, _last_obj))
        {
    		if (!_first_move)
    		{
    			// The building's footprint is cleared only once per move.
    			_field.clear_building_grid(_last_obj as BuildingBase);
    			if(_wall){
    				_wall.SetActive(true);
    			}
                _start_x = _last_obj.x;
                _start_y = _last_obj.y;
                _first_move = true;
            }
            // FloorToInt keeps the offset right for fractional press points, such as 6.4 giving 6.
            _delta_x = _last_obj.x - Mathf.FloorToInt(x);
            _delta_y = _last_obj.y - Mathf.FloorToInt(y);
				
            _moving = true;
            var menu = (_last_obj as BuildingBase).get_menu();
            if (menu)
            {
                menu.hide();
            }
        }
    }

    public override void process_mouse_up(float x, float y)
    {
		if (_selection_locked_object)
		{
			return;
		}
        if (_moving && _last_obj)
        {
            _last_obj.set_position((int) x + _delta_x, (int) y + _delta_y);
            
            if (Config.field.can_place(_last_obj as BuildingBase, AddObjectDlag.CHECH_BUILD_ZONE))
            {
            	// Only a changed cell sends a move request; dropping on the start cell re-adds the
            	// building with FORCE_ADD and sends nothing.
            	if (_last_obj.x != this._start_x || _last_obj.y != this._start_y)
            	{
            		end_move();
            	}
            	else
            	{
            		_field.add_bld_object(_last_obj as BuildingBase, AddObjectDlag.FORCE_ADD);
            	}
                _first_move = false;
                _is_on_building = false;

                play_move_sound();
				if(_last_obj.is_wall){
					_wall.SetActive(false);
				}
            }
            else
            {
				if(_last_obj.is_wall){
					_wall.SetActive(true);
				}
                _is_on_building = true;
            }

            _moving = false;
            if (!_is_on_building)
            {
                var menu = (_last_obj as BuildingBase).get_menu();
                if (menu)
                {
                    menu.show();
                }
            }
            update_cursor();
        }
    }

    public override void process_click(int x, int y)
    {
		if (Config.mode == StageMode.MODE_DEPLOY)
		{
			return;
		}

		if (_selection_locked_object != null)
		{
			// While a selection is locked, clicks on other objects return without changing the
			// selection.
			if (_field.get_object_at(x, y, true) != _selection_locked_object)
			{
				return;
			}
		}

		if (Config.is_player_user() || Config.mode == StageMode.MODE_NORMAL)
		{
			ObjectBase obj = _field.get_unit_at_mouse();
			if (obj == null)
			{
				obj = _field.get_object_at(x, y, true);
			}
			if (obj != null)
			{
			    // Selecting another object in the middle of a move snaps the old one back and
			    // queues a move to its start cell.
			    if (_last_obj && (obj != _last_obj) && _first_move)
			    {
			        _last_obj.set_position(_start_x, _start_y);
			        _field.add_object(_last_obj, AddObjectDlag.CHECH_BUILD_ZONE);
			        _first_move = false;
			        _is_on_building = false;
			        end_move();
			    }
				unselect_object();
				if (is_success_select(obj))
				{
					obj.on_select(this);
					_last_obj = obj;
					if (on_select != null)
					{
						on_select(_last_obj);
					}
				}
			}
			else if (_last_obj && _first_move)
			{
			    _last_obj.set_position(_start_x, _start_y);
			    _field.add_object(_last_obj, AddObjectDlag.CHECH_BUILD_ZONE);
			    _first_move = false;
			    _is_on_building = false;
			    end_move();
			}
			else
			{
				unselect_object();
			}
		}

		// Arrows and the wall preview are destroyed on every click that reaches here, and rebuilt
		// below for a movable building.
		if (_arrows != null)
		{
			Object.Destroy(_arrows.gameObject);
		}

		if(_wall != null){
			Object.Destroy(_wall.gameObject);
		}

        if (_last_obj && _last_obj.is_building)
        {
        	Config.safe_zone_manager.show();
            if (_last_obj.base_class.move)
            {
    			_cursor.gameObject.SetActive(true);
                _arrows = Config.gui_manager.add_move_arrows_for_object(_last_obj);

				if(_last_obj.is_wall){
					_wall = ResourcesManager.GetInstatinatedPrefab("Prefubs/Buildings/Human/wall_moving");
					// The preview uses the first mesh that wall_preview returns for this class and
					// level.
					_wall.GetComponent<MeshFilter>().sharedMesh = Config.wall_manager.get_constructor_by_bc(_last_obj.base_class).wall_preview(_last_obj.base_class.level)[0];
					_wall.transform.position = _last_obj.object_transform.position;
					_wall.gameObject.SetActive(false);
				}

                update_cursor();
                return;
            }
        }
		// The zone overlay is hidden only for the player's own user.
		if (Config.is_player_user())
		{
			Config.safe_zone_manager.hide();
		}
        _cursor.gameObject.SetActive(false);
    }

    protected virtual bool is_success_select(ObjectBase obj)
    {
        return obj.execute_tool();
    }

    protected virtual void end_move()
    {
        play_move_sound();
        Config.request_queue.add_queued_command("move", new Hashtable {
			{"object_id", _last_obj.id},
			{"new_x", _last_obj.x},
			{"new_y", _last_obj.y}});
    }
	
	protected override Color color
	{
		get { return Color.green; }
	}

	protected override bool is_valid_object(BuildingBase obj)
	{
		return !obj.base_class.is_road;
	}

	public int object_id
	{
	    // -1 when nothing is selected.
	    get { return _last_obj != null ? _last_obj.id : -1; }
	}

	public int start_x
	{
	    get { return _start_x; }
	}

	public int start_y
	{
	    get { return _start_y; }
	}
	
	public override void process_move(int x, int y)
    {
        if (_moving && _last_obj)
        {
			_last_obj.set_position(x + _delta_x, y + _delta_y);
			if (_last_obj.is_wall && _wall != null){
				_wall.transform.position = _last_obj.object_transform.position;
			}
            update_cursor();
        }
    }

    private void play_move_sound()
    {
        SoundManager.Instance.play("gui/build_put");
    }

    private void update_cursor()
    {
        if (_last_obj)
        {
            float height = 0;

            var pos = new Vector3(_last_obj.x*Config.CELL_SIZE + 0.5f*Config.CELL_SIZE*_last_obj.width, height, _last_obj.y*Config.CELL_SIZE + 0.5f*Config.CELL_SIZE*_last_obj.height);
            _cursor.transform.position = pos;
			_cursor.localScale = new Vector3(_last_obj.width * Config.CELL_SIZE, 1, _last_obj.height * Config.CELL_SIZE);
            
            update_color(_last_obj.x, _last_obj.y);
        }
    }

    private void update_color(int x, int y)
    {
        Color col;
        // While moving, the colour follows can_place; after a rejected drop it is red; otherwise
        // it is green.
        if (_moving)
        {
            if (Config.field.can_place(_last_obj as BuildingBase, AddObjectDlag.CHECH_BUILD_ZONE))
            {
                col = Color.green;
                col.a = 0.5f;
            }
            else
            {
                col = Color.red;
                col.a = 0.7f;
            }
        }
        else if (_is_on_building)
        {
            col = Color.red;
            col.a = 0.7f;
        }
        else
        {
            col = Color.green;
            col.a = 0.5f;
        }
        _material.SetColor("_Color", col);
    }
	/// <summary>
	/// Requires _last_obj to be set. It re-adds the object at its start cell and queues a move
	/// request with those coordinates.
	/// </summary>
	public void cancel_move(){
		_last_obj.set_position(_start_x, _start_y);
		_field.add_bld_object(_last_obj as BuildingBase, AddObjectDlag.CHECH_BUILD_ZONE);

		play_move_sound();
		Config.request_queue.add_queued_command("move", new Hashtable {
			{"object_id", _last_obj.id},
			{"new_x", _last_obj.x},
			{"new_y", _last_obj.y}});
	}

    public override void process_destroy()
    {
        if (_last_obj != null)
        {
            // An unfinished or rejected move is reverted before the base class deselects the
            // object.
            if (_is_on_building || _moving)
            {
                cancel_move();
            }
        }

		if(_wall){
			Object.Destroy(_wall);
		}
        base.process_destroy();
        if (_cursor != null)
        {
            Object.Destroy(_cursor.gameObject);
        }


        Config.safe_zone_manager.hide();

        if (_arrows != null)
        {
            Object.Destroy(_arrows);
        }   
    } 

    public bool is_unit_selected{
        get{
            // A unit counts as any selected object that is not a building.
            return _last_obj != null && !_last_obj.is_building;
        }
    }
}
