/*
 * Lets the player position and buy a new building. init creates a preview instance from the sub
 * tool, places it at a free spot near the centre, and adds move arrows and a buy menu. Dragging
 * from within the preview moves it and colours a highlight green or red. on_accept checks
 * placement, workers and the per-tag limit, then adds the real building and queues a "create"
 * request. Ordinary buildings close the tool afterwards, while walls keep it open and step the
 * preview to a neighbouring cell. The _moving flag gates process_move, so code that repositions
 * the preview raises it around each call.
 */
using System.Collections;
using UnityEngine;
public delegate void OnNextBuildingDelegate (Vector2 pos, System.Type type);
public class NBuyTool : BaseTool
{
	private GameObject _arrows;
	protected Transform _cursor;
	protected ObjectBase _buy_object;
	protected Baseclass _sub_tool;
	protected Material _material;
	
	/// <summary>
	/// Set by a press on the preview and cleared on release; process_move does nothing while it is
	/// false.
	/// </summary>
	private bool _moving;
	
	/// <summary>
	/// Once force_move has run, process_move returns early for the rest of this tool's life.
	/// </summary>
	bool _force_move;

	/// <summary>
	/// Previous, next and stashed wall cells, used to extend a wall line one cell at a time.
	/// </summary>
	private int _prev_wall_x;
	private int _prev_wall_y;
	private int _next_wall_x;
	private int _next_wall_y;
	private int _tmp_wall_y;
	private int _tmp_wall_x;
	ObjectBase _bld_to_upgrade;
	public NBuyTool()
	{
		_cursor = (Object.Instantiate(Resources.Load("Prefubs/Misc/highlight")) as GameObject).transform;
		ParentManager.set_temp_parent(_cursor);
		_material = _cursor.GetComponent<MeshRenderer>().sharedMaterial;
	}

	bool failed_constuction = false;
	UnityEngine.Vector2 old_wall_pos;
	public override void init(Baseclass sub_tool, Hashtable prms = null)
	{
		Config.safe_zone_manager.show();
		_sub_tool = sub_tool;
		_buy_object = sub_tool.get_new_instance();
		_buy_object.player = 1;
		_buy_object.id = -666;
		_buy_object.load_prefab();
		UnityEngine.Vector2 pos = _field.get_free_position_near_center(_buy_object as BuildingBase);
		_buy_object.set_position((int)pos.x, (int)pos.y);
		Config.safe_zone_manager.add_object(_buy_object as BuildingBase);
		
		_arrows = Config.gui_manager.add_move_arrows_for_object(_buy_object);
		ParentManager.set_temp_parent(_buy_object.object_transform);
		_cursor.localScale = new Vector3(_sub_tool.width, 1, _sub_tool.height) * Config.CELL_SIZE;
		
		Config.gui_manager.add_buy_menu_for_object(_buy_object);

		// _moving is raised only for this call, so the initial position is drawn and later
		// dragging still needs a press on the preview.
		_moving = true;
		process_move(_buy_object.x, _buy_object.y);
		_moving = false;
	}

	public override bool can_drag
	{
		get { return !_moving; }
	}

	public void on_accept()
	{
		if (_field.can_place(_buy_object as BuildingBase, AddObjectDlag.CHECH_BUILD_ZONE))
		{
			if(!Config.app_user.is_worker_awailable){
				// With no free worker, start_new_build is handed to the worker dialog and the
				// method returns without building; the out parameter supplies the building that
				// start_new_build may finish first.
				WorkerManager.NoWorkerDialog(start_new_build,out _bld_to_upgrade);
				return;
			}else{
				proceed_construcion();
			}
		}

		else
		{

			Config.gui_manager.spawn_float_text_world(LanguageManager.get_key("error_cannot_build_here"), _buy_object.transform.position, Color.red, 20);
			SoundManager.Instance.play("gui/impossible");
		}
	}

	void proceed_construcion(){
		failed_constuction = false;
		//check limit
		var count_on_field = FieldCacheManager.count(FieldCacheManager.TAG_CACHE, this._buy_object.base_class.tag);
		var count_on_limit = LimitationManager.get_limit(_buy_object.base_class.tag);
		// A tag with 3 on the field and a limit of 3 stops here with an error, and no building or
		// request is made.
		if(count_on_field >= count_on_limit){
					Config.gui_manager.spawn_error_text(
						LanguageManager.get_key("bld_shop_dialog_max_count", new object[] { _buy_object.base_class.name }));								
						return;
		}
		//init building
		var bld = _sub_tool.get_new_instance() as BuildingBase;
		bld.id = -1;
		bld.x = _buy_object.x;
		bld.y = _buy_object.y;
		// A separate instance with id -1 is added to the field right away, before any reply to the
		// request.
		_field.add_bld_object(bld,AddObjectDlag.CHECH_BUILD_ZONE);
		MaterialsManager.prebuild_object(bld);
		//build
		Config.request_queue.add_queued_command("create", new Hashtable
			{
				{"class", _sub_tool.item_name},
				{"x", _buy_object.x},
				{"y", _buy_object.y},
				{"cost", _sub_tool.cost_money}
			}, null, _buy_object.is_wall? on_construction_request_skipped:(CommandDelegate)null);
		
		if (!_buy_object.is_wall)
		{
			if(TutorialManager.tutorial_active)
				_field.lock_field();
			Config.field.set_tool("none");
		}
		else
		{
			// For a wall, the previous wall cell is stashed and also kept in old_wall_pos, then
			// the preview moves to the next suggested cell.
			_moving = true;
			_tmp_wall_x = _prev_wall_x;
			_tmp_wall_y = _prev_wall_y;
			old_wall_pos = new UnityEngine.Vector2(_prev_wall_x, _prev_wall_y);
			set_next_wall_pos();
			process_move(_next_wall_x, _next_wall_y);
			_moving = false;
		}
	}
	void start_new_build(){
		// If the returned building still has end_time > 0, a finish_build request paying gold for
		// those seconds is queued before construction proceeds.
		if(_bld_to_upgrade.end_time > 0){
			var speed_it = new Hashtable(){
					{"object_id",_bld_to_upgrade.id},
					{"gold",CostsManager.get_gold_for_seconds(_bld_to_upgrade.end_time)}};
			Config.request_queue.add_queued_command("finish_build",speed_it);
		}
		proceed_construcion();
	}

	public void move_on_next_wall_pos()
	{
		isNeedMove = false;
		_moving = true;
		_prev_wall_x = _tmp_wall_x;
		_prev_wall_y = _tmp_wall_y;
		set_next_wall_pos();
		process_move(_next_wall_x, _next_wall_y);
		_moving = false;
	}

	/// <summary>
	/// Extends a wall in the direction it came from. If the previous wall is one cell to the right
	/// (prev_x - x = 1), the next cell is x - 1, but only when that cell already holds a wall;
	/// otherwise it stays on the current cell. With no adjacent previous wall, the default is x -
	/// 1. An unplaceable result falls back to the first placeable cell among y - 1, y + 1, x - 1
	/// and x + 1.
	/// </summary>
	private void set_next_wall_pos()
	{
		_next_wall_x = _buy_object.x;
		_next_wall_y = _buy_object.y;

		if (_prev_wall_x - _buy_object.x == 1)
		{
			if (check_wall_on_field(_buy_object.x - 1, _buy_object.y))
			{
				_next_wall_x = _buy_object.x - 1;
			}
		}
		else if (_prev_wall_x - _buy_object.x == -1)
		{
			if (check_wall_on_field(_buy_object.x + 1, _buy_object.y))
			{
				_next_wall_x = _buy_object.x + 1;
			}
		}
		else if (_prev_wall_y - _buy_object.y == 1)
		{
			if (check_wall_on_field(_buy_object.x, _buy_object.y - 1))
			{
				_next_wall_y = _buy_object.y - 1;
			}
		}
		else if (_prev_wall_y - _buy_object.y == -1)
		{
			if (check_wall_on_field(_buy_object.x, _buy_object.y + 1))
			{
				_next_wall_y = _buy_object.y + 1;
			}
		}
		else
		{
			_next_wall_x = _buy_object.x - 1;
		}


		if (!_field.can_place(_next_wall_x, _next_wall_y, AddObjectDlag.CHECH_BUILD_ZONE))
		{
			if(_field.can_place(_buy_object.x,_buy_object.y - 1, AddObjectDlag.CHECH_BUILD_ZONE)){
				_next_wall_x = _buy_object.x;
				_next_wall_y = _buy_object.y - 1;
			}else if(_field.can_place(_buy_object.x,_buy_object.y + 1, AddObjectDlag.CHECH_BUILD_ZONE)){
				_next_wall_x = _buy_object.x;
				_next_wall_y = _buy_object.y + 1;
			}else if(_field.can_place(_buy_object.x - 1,_buy_object.y, AddObjectDlag.CHECH_BUILD_ZONE)){
				_next_wall_x = _buy_object.x - 1;
				_next_wall_y = _buy_object.y;
			}else if(_field.can_place(_buy_object.x + 1,_buy_object.y, AddObjectDlag.CHECH_BUILD_ZONE)){
				_next_wall_x = _buy_object.x + 1;
				_next_wall_y = _buy_object.y;
			}
		}
		// Updated last, so the next call compares against the cell just used.
		_prev_wall_x = _buy_object.x;
		_prev_wall_y = _buy_object.y;
	}

	private bool check_wall_on_field(int x, int y)
	{
		var obj = _field.get_object_at(x, y, true);

		if (obj != null && obj.is_wall)
		{
			return true;
		}

		return false;
	}

	public override void process_mouse_down(float x, float y)
	{
		if (Config.is_mobile)
		{
			if (_field.drag_in_radius(x, y, _buy_object))
			{
				_moving = true;
			}
		}
		else
		{
			// On desktop, the press must fall inside the footprint. A building at x = 10 with
			// width 2 accepts x from 10 up to, but not including, 12.
			if (x >= _buy_object.x && x < _buy_object.x + _buy_object.width && y >= _buy_object.y && y < _buy_object.y + _buy_object.height)
			{
				_moving = true;
			}
		}
	}

	public override void process_mouse_up(float x, float y)
	{
		_moving = false;
	}

	public override void process_move(int x, int y)
	{
		if (_cursor == null || !_moving || _force_move)
		{
			return;
		}

		float height = 0;

		var pos = new Vector3(x*Config.CELL_SIZE + 0.5f*Config.CELL_SIZE*_sub_tool.width, height, y*Config.CELL_SIZE + 0.5f*Config.CELL_SIZE*_sub_tool.height);
		_cursor.transform.position = pos;
		// The preview is removed and re-added so the zone manager tracks its new cell.
		Config.safe_zone_manager.remove_object(_buy_object as BuildingBase);
		_buy_object.set_position(x, y);
		Config.safe_zone_manager.add_object(_buy_object as BuildingBase);
		
		Color col;
		if (_field.can_place(_buy_object as BuildingBase, AddObjectDlag.CHECH_BUILD_ZONE))
		{
			col = Color.green;
			col.a = 0.5f;
		}
		else
		{
			col = Color.red;
			col.a = 0.7f;
		}
		_material.SetColor("_Color", col);

	}

	public override void force_move(int x, int y)
	{
		_moving = true;
		process_move(x, y);
		_moving = false;
		_force_move = true;
	}

	public override void process_destroy()
	{
		Config.safe_zone_manager.remove_object(_buy_object as BuildingBase);
		Config.safe_zone_manager.hide();

		if (_arrows != null)
		{
			// DestroyImmediate removes these objects at once rather than at the end of the frame.
			Object.DestroyImmediate(_arrows);
		}

		if (_cursor != null)
		{
			Object.DestroyImmediate(_cursor.gameObject);
		}

		if (_buy_object != null)
		{
			Config.shadow_manager.RemoveShadow(_buy_object as BuildingBase);
			Config.substrate_manager.RemoveShadow(_buy_object as BuildingBase);
			Object.DestroyImmediate(_buy_object.gameObject);
		}
	}
	/// <summary>
	/// For walls, this moves the preview back to the cell from the request and restores the
	/// previous wall cell from old_wall_pos. failed_constuction lets it run only once until
	/// proceed_construcion clears the flag.
	/// </summary>
	void on_construction_request_skipped(RequestData data){
		if (_buy_object.is_wall)
		{
			if(failed_constuction) return;
			// These values were stored as boxed ints by the create request, so the (int) unboxing
			// matches.
			var x = (int)data.data["x"];
			var y = (int)data.data["y"];
			_moving = true;
			_prev_wall_x = _tmp_wall_x;
			_prev_wall_y = _tmp_wall_y;
			_next_wall_x = x;
			_next_wall_y = y;			
			_prev_wall_x = (int)old_wall_pos.x;
			_prev_wall_y = (int)old_wall_pos.y;
			_buy_object.x = x;
			_buy_object.y = y;
			process_move(_next_wall_x, _next_wall_y);
			_moving = false;
			failed_constuction = true;
		}
	}
}
