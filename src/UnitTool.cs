/*
 * Tool that controls one already deployed unit. init selects the player's unit built from the
 * given class and creates an attack cursor. Every update tracks which enemy object is under the
 * mouse and raises its over/out events. A click sends the unit to attack the object under the
 * mouse, or walks it to the clicked point. The tool switches the field back to no tool once the
 * unit no longer exists.
 */
using System.Collections;
using UnityEngine;

public class UnitTool : BaseTool
{
	
	#region Definition fields
	private UnitBase _unit;

	private ObjectBase _current_target;
	private ObjectBase _current_over_target;
	/// <summary>
	/// Seconds since the last attack click; the red attack highlight is removed once this passes
	/// 0.8.
	/// </summary>
	private float _highlight_timer = 0f;
	
	#endregion

	#region Inner info

	protected Transform _cursor;
	protected Material _cursor_material;

	#endregion
	
	#region init and destroy
	
	public UnitTool () : base() {

	}
	
	public override void process_click (int x, int y)	{ }

	/// <summary>
	/// Deselects the previous unit before selecting the new one, so at most one unit holds this
	/// tool; passing null clears the selection.
	/// </summary>
	private void select_unit (UnitBase new_unit) {
		if (_unit != null) {
			_unit.on_deselect(this);
		}
		if (new_unit != null) {
			_unit = new_unit;
			_unit.on_select(this);
		} else {
			_unit = null;
		}
	}
	
	public override void init (Baseclass sub_tool , Hashtable prms = null)	{
		UnitBase selected_unit = null;
		// When several units share the class, the last one listed wins.
		foreach (ObjectBase obj in Config.object_manager.all_units()) {
			if (obj.base_class == sub_tool) {
				selected_unit = obj as UnitBase;
			}
		}
		
		select_unit(selected_unit);
		
		_cursor = ResourcesManager.GetInstatinatedPrefab("Prefubs/Misc/attack_cursor").transform;
		_cursor_material = _cursor.renderer.sharedMaterial;
	}
	
	/// <summary>
	/// Ray-casts from the mouse through every collider and considers only non-natural objects owned
	/// by player 1. The first such unit hit is returned at once. Otherwise the last matching
	/// non-unit object is returned, or null when nothing matches.
	/// </summary>
	private ObjectBase get_target_under_mouse()
	{
		Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
		RaycastHit[] hits;
		hits = Physics.RaycastAll (ray);
		if (hits.Length == 0) {
			return null;
		}
		
		ObjectBase other_object = null;
		ObjectBase other_unit = null;
		
		foreach (RaycastHit hit in hits) {
			ObjectBase obj_base = hit.collider.GetComponent<ObjectBase>();
			
			if (obj_base == null) {
				continue;
			}
			
			if (obj_base.player == 1 && !obj_base.is_natural) {
				if (obj_base is UnitBase) {
					other_unit = obj_base;
					break;
				} 
				other_object = obj_base;
			}
		}

		return other_unit == null? other_object : other_unit;
	}
	
	public override void process_float_move(float x, float y) {
		if (_cursor) {
			_cursor.transform.position = new Vector3(x , 0f , y);
			
			// Converts world position to cell indices using a fixed 5-unit cell; red marks a point
			// outside the play zone, cyan a valid one.
			int ix = (int)(x / 5f);
			int iy = (int)(y / 5f);
			if (!Config.field.can_place(ix, iy, AddObjectDlag.CHECH_PLAY_ZONE)) {
				_cursor_material.SetColor("_TintColor", new Color(1f, 0f, 0f, 0.5f));
			} else {
				_cursor_material.SetColor("_TintColor", new Color(0f, 1f, 1f, 0.5f));
			}
			
		}
	}
	
	/// <summary>
	/// x and y are in cell units here, hence the multiplication by CELL_SIZE for the walk target.
	/// </summary>
	public override void process_click(float x, float y) {
		ObjectBase target = get_target_under_mouse();

		if (target) {
			// Both AI targets are set, so the chosen object stays the unit's primary target after
			// retargeting.
			_unit.ai.current_target = target;
			_unit.ai.primary_target = target;
			// Out of attack range the unit repaths toward the target; already in range it stops
			// walking and attacks where it stands.
			if (!_unit.ai.can_attack) {
				_unit.reset_path();
				_unit.go_to(target, true);
			} else {
				_unit.stop(false);
			}
			
			// Only the latest target keeps the attack highlight, and its timer starts again from
			// zero.
			if (_current_target) {
				MaterialsManager.unattack_highlight_object(_current_target);
			}
			_current_target = target;
			MaterialsManager.attack_highlight_object(_current_target);
			_highlight_timer = 0f;
		} else {
			// Clicking empty ground drops both targets; the unit moves only when the point is
			// valid for deploying units.
			_unit.ai.current_target = null;
			_unit.ai.primary_target = null;
			if (Config.field.can_place_deploy_unit(x, y)) {
				_unit.go_to(new Vector3(x * Config.CELL_SIZE, 0f, y * Config.CELL_SIZE), true);
			}
		}
	}
	
	/// <summary>
	/// Undoes each visible effect of the tool: selection, attack highlight, hover state and the
	/// cursor object.
	/// </summary>
	public override void process_destroy () {
		if (_unit != null) {
			_unit.SendMessage("on_deselect", this);
		}
		
		if (_current_target) {
			MaterialsManager.unattack_highlight_object(_current_target);
		}
		
		if (_current_over_target) {
			_current_over_target.on_out(this);
		}

		if (_cursor) {
			Object.Destroy(_cursor.gameObject);
		}
	}

	public override void update () {
		// Unity's bool check is false once the unit is destroyed, so the tool turns itself off.
		if (!_unit) {
			Config.field.set_tool("none");
			return;
		}
		
		if (_highlight_timer > 0.8f && _current_target) {
			MaterialsManager.unattack_highlight_object(_current_target);
			_current_target = null;
		} else {
			_highlight_timer += Time.deltaTime;
		}

		ObjectBase new_target = get_target_under_mouse();
		// Fires on_out on the old object before on_over on the new one, so hover events stay
		// paired.
		if (_current_over_target && new_target != _current_over_target) {
			_current_over_target.on_out(this);
			_current_over_target = null;
		}
		
		if (new_target != _current_over_target) {
			_current_over_target = new_target;
			if (_current_over_target) {
				_current_over_target.on_over(this);
			}
		}
		
		if (_cursor) {
			// The ground cursor shows only when no enemy object is hovered.
			_cursor.gameObject.SetActive(_current_over_target == null);
		}
	}
	
	#endregion
}
