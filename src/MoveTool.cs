/*
 * Moves an existing non-road building in two clicks. The first click on a highlighted object lifts
 * it off the field and remembers its cell. Later moves carry it along with a highlight quad, and a
 * second click drops it if the field accepts the spot. The highlight turns red while the carried
 * building cannot be placed. Destroying the tool while still carrying a building puts it back at
 * the remembered cell.
 */
using System;
using UnityEngine;
using Object = UnityEngine.Object;

public class MoveTool : ObjectSelectTool
{
	private Transform _cursor;
	private Material _material;
	private BuildingBase _selected_obj;
	private int _selected_x;
	private int _selected_y;

	public MoveTool()
	{
		// One highlight is created per tool and is destroyed in process_destroy.
		_cursor = (Object.Instantiate(Resources.Load("Prefubs/Misc/highlight")) as GameObject).transform;

		_material = _cursor.GetComponent<MeshRenderer>().sharedMaterial;

		var col = Color.green;
		col.a = 0.5f;
		_material.SetColor("_Color", col);

		_cursor.gameObject.SetActive(false);
	}

	public override void process_click(int x, int y)
	{
		// select
		if (_last_obj)
		{
			_selected_obj = _last_obj as BuildingBase;
			_selected_x = _selected_obj.x;
			_selected_y = _selected_obj.y;
			// The building is taken off the field while it is carried and is re-added only by a
			// successful drop or by process_destroy.
			_field.remove_object(_last_obj);
			_last_obj = null;
			Object.Destroy(_clone_obj);
			return;
		}

		// deselect
		if (_selected_obj)
		{
			_selected_obj.set_position(x, y);
			// If placement fails, _selected_obj stays set and the building keeps following the
			// pointer.
			if (_field.can_place(_selected_obj, AddObjectDlag.CHECH_BUILD_ZONE))
			{
				_field.add_object(_selected_obj, AddObjectDlag.CHECH_BUILD_ZONE);
				_selected_obj = null;
			}

			process_move(x, y);
		}
	}

	protected override Color color
	{
		get { return Color.green; }
	}

	protected override bool is_valid_object(BuildingBase obj)
	{
		return !obj.base_class.is_road;
	}

	public override void process_move(int x, int y)
	{
		if (_selected_obj == null)
		{
			base.process_move(x, y);
		}

		float height = 0;

		if (_selected_obj != null)
		{
			_selected_obj.set_position(x, y);
		}

		var obj = _selected_obj != null ? _selected_obj : _last_obj as BuildingBase;

		if (obj)
		{
			// Centres the highlight on the footprint. A 2x3 building at (4,5) with cell size c
			// sits at x = 4c + c and z = 5c + 1.5c.
			var pos = new Vector3(obj.x*Config.CELL_SIZE + 0.5f*Config.CELL_SIZE*obj.width, height, obj.y*Config.CELL_SIZE + 0.5f*Config.CELL_SIZE*obj.height);
			
			_cursor.gameObject.SetActive(true);
			_cursor.transform.position = pos;
			_cursor.localScale = new Vector3(obj.width * 0.1f, 1, obj.height * 0.1f);

			if (_selected_obj != null)
			{
				_selected_obj.transform.position = pos;
			}
		}
		else
		{
			_cursor.gameObject.SetActive(false);
		}

		update_color();
	}

	private void update_color()
	{
		Color col;
		if (_selected_obj == null || _field.can_place(_selected_obj, AddObjectDlag.CHECH_BUILD_ZONE))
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

	public override void process_destroy()
	{
		if (_selected_obj)
		{
			// The remembered cell from the first click restores the building before it is added
			// back.
			_selected_obj.set_position(_selected_x, _selected_y);
			_field.add_object(_selected_obj, AddObjectDlag.CHECH_BUILD_ZONE);
			_selected_obj = null;
		}
		base.process_destroy();
		Object.Destroy(_cursor.gameObject);
	}
}
