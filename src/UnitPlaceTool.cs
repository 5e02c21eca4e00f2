/*
 * Places units on the field by snapping a cursor and preview model to a grid finer than a field
 * cell. The cursor turns green or red as the spot is checked against the play zone. Holding the
 * right button over a valid spot places a unit every 0.1 s, and a click places one with a 0.3 s
 * cooldown. Each placed unit belongs to the current player and is added under the build-zone rule.
 */
using System.Collections;
using UnityEngine;
using System;

public class UnitPlaceTool : BuyTool {

	private float _last_x;
	private float _last_y;
	
	/// <summary>
	/// Time.time before which no further placement is allowed; it throttles both placement paths.
	/// </summary>
	private float _place_timer;

	public override void init (Baseclass sub_tool, Hashtable prms = null) {
		this._sub_tool = sub_tool;
		// Loads and instantiates the sub tool's prefab as a preview that follows the cursor.
		this._buy_object = (UnityEngine.Object.Instantiate(Resources.Load(sub_tool.prefab_path)) as GameObject).transform;
		ParentManager.set_temp_parent(_buy_object);
		
		float physics_size = sub_tool.get_param<float>("_physics_size");
		
		// The cursor footprint equals the unit's "_physics_size" on both ground axes, flattened to
		// zero height.
		_cursor.localScale = new Vector3(physics_size, 0,physics_size );
	}
	public override void process_float_move (float x, float y)
	{
		if (!_cursor) {
			return;
		}

		// Snap step is one cell divided into unit cells. For example, with a 5-unit cell and 2
		// unit cells, STEP is 2.5 and x = 7.3 snaps to floor(2.92) * 2.5 = 5.0.
		float STEP = Config.CELL_SIZE/SharedConfig.field_unit_cells;

		_last_x = (Mathf.Floor(x/STEP))*STEP;
		_last_y = (Mathf.Floor(y/STEP))*STEP;
		_cursor.transform.position = new Vector3(_last_x,0,_last_y);
		_buy_object.transform.position = _cursor.transform.position;

		Color color;
		// Validity is tested at the whole cell holding the raw pointer, while the unit goes to the
		// snapped sub-cell point.
		if (field.can_place((int)(x/Config.CELL_SIZE), (int)(y/Config.CELL_SIZE), _sub_tool.width, _sub_tool.height, AddObjectDlag.CHECH_PLAY_ZONE)) {
			color = Color.green;
			if (Input.GetMouseButton(1) && _place_timer < Time.time) {
				UnitBase new_unit = _sub_tool.get_new_instance() as UnitBase;
				// Divides by CELL_SIZE because set_position takes cell units; a snapped 5.0 with
				// cell size 5 becomes 1.0.
				new_unit.set_position(_last_x/Config.CELL_SIZE, _last_y/Config.CELL_SIZE);
				new_unit.player = Config.current_player;
				field.add_object(new_unit, AddObjectDlag.CHECH_BUILD_ZONE);
				_place_timer = Time.time + 0.1f;
			}
		}
		else {
			color = Color.red;
		}

		color.a = 0.5f;
		
		_material.SetColor("_Color", color);
	}

	public override void process_move (int x, int y) {
		
	}
	
	public override void process_click (int x, int y) {
		// Outside play mode the cooldown is cleared, so every click in the editor places a unit.
		if(!EditorApplication.isPlaying)
		{
			_place_timer = -1;
		}
		if (field.can_place(x, y, AddObjectDlag.CHECH_PLAY_ZONE) && _place_timer < Time.time) {
			UnitBase new_unit = _sub_tool.get_new_instance() as UnitBase;
			new_unit.set_position(_last_x/Config.CELL_SIZE, _last_y/Config.CELL_SIZE);
			new_unit.player = Config.current_player;
			field.add_object(new_unit, AddObjectDlag.CHECH_BUILD_ZONE);
			_place_timer = Time.time + 0.3f;
		}
	}
	
	public override void process_right_click (int x, int y) {
		
	}
	
}
