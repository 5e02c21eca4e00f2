/*
 * Places a scroll's effect on the field. Dragging spawns a preview that follows the pointer, and
 * releasing over a valid target queues a "use_item" command and applies the scroll skill. A
 * mouse-down records a screen point, and later float moves are compared against it. If no drag has
 * started but a preview exists, moving more than a tenth of an inch on screen switches the field
 * tool to "none". The aura and cursor are shared by the move handlers and process_destroy, which
 * removes whichever of them exists.
 */
using System;
using System.Collections;
using Skill;
using UnityEngine;
using Object = UnityEngine.Object;

public class MScrollTool : ScrollTool
{
	private GameObject aura;
	private bool _dragging;

	private Vector3 click_error_start;
	/// <summary>
	/// Tolerance in inches; check_click_error turns it into pixels using the screen DPI.
	/// </summary>
	private readonly float max_click_error = 0.1f; //inch

	public MScrollTool()
	{
	}

	public override void init(Baseclass sub_tool, Hashtable prms = null)
	{
		base.init(sub_tool, prms);
	}

	public override void process_float_move(float x, float y)
	{
		if (aura)
		{
			aura.transform.position = new Vector3(x, 0f, y);
		}

		if (_cursor)
		{
			_cursor.transform.position = new Vector3(x, 0f, y);
		}

		if (is_click_use)
		{
			if (!(check_click_error(x, y)))
			{
				Config.field.set_tool("none");
			}
		}
	}

	public override void process_mouse_up(float x, float y)
	{
		_x = x;
		_y = y;

		// A release where the scroll cannot be placed returns before process_destroy, so the aura
		// and cursor stay in place.
		if (!Config.field.can_place_scroll(x, y))
			return;

		if (!Config.is_player_user())
		{
			var obj = Config.field.get_object_at((int)_x, (int)_y, true);
			if (is_valid_target(obj) && have_a_scroll)
			{

				start_attack();


				Config.request_queue.add_stackable_command("use_item", new Hashtable
				{
					{"item_id", scroll.class_id},
				});

				use_scroll_skill(obj);

				// have_a_scroll is read again after use, so the tool is switched off when none
				// remains.
				if (!have_a_scroll)
				{
					Config.field.set_tool("none");
				}

				Config.gui_manager.attack_units_panel.refresh();
                MonoSingleton<AttackManager>.Instance.AddAttackScroll(scroll.class_id);
				_dragging = false;
			}
		}

		process_destroy();
	}

	public override void process_destroy()
	{
		if (aura)
		{
			Object.Destroy(aura.gameObject);
		}
		if (_cursor)
		{
			Object.Destroy(_cursor.gameObject);
		}
	}

	public override void process_move(int x, int y)
	{
		if (is_click_use)
		{
			return;
		}

		_dragging = true;

		// An area scroll gets an aura whose scale is the range used as a diameter (range 3 gives
		// scale 6). A single-target scroll gets a crosshair cursor instead. Each is created only
		// while its field is null.
		if (aura == null && scroll_target != Target.Single)
		{
			aura = ResourcesManager.GetInstatinatedPrefab(skill.base_class.get_param<string>("_aura_effect_path"));
			aura.transform.localPosition = new Vector3(_x, 0f, _y);
			if (skill.range > 0)
			{
				aura.transform.localScale = Vector3.one*skill.range*2;
			}
		}
		else if (_cursor == null && scroll_target == Target.Single)
		{
			_cursor = ResourcesManager.GetInstatinatedPrefab("Prefubs/Misc/" + scroll.get_param<string>("_crosshair")).transform;
			_cursor_material = _cursor.renderer.sharedMaterial;
			if (skill.range > 0)
			{
				_cursor.localScale = new Vector3(skill.range, 0f, skill.range);
			}
		}
	}

	public override void process_mouse_under_gui()
	{
		_dragging = false;

		process_destroy();

		if (aura != null || _cursor != null)
		{
			Config.field.set_tool("none");
		}
	}

	public override void process_click(int x, int y)
	{

		_dragging = false;
	}

	public override void process_mouse_down(float x, float y)
	{
		click_error_start = Camera.main.WorldToScreenPoint(new Vector3(x*Config.CELL_SIZE, 0, y*Config.CELL_SIZE));
		_dragging = false;
	}

	private bool is_click_use
	{
		get { return (!_dragging && (aura != null || _cursor != null)); }
	}

	private bool check_click_error(float x, float y)
	{
		var final_z = Camera.main.WorldToScreenPoint(new Vector3(x, 0, y));
		var delta = final_z - click_error_start;
		// Screen.dpi is 0 when Unity cannot determine it, and 100 is used then, giving a 10-pixel
		// radius. The comparison is done squared: a delta of (8,6) gives 100 <= 100, which still
		// counts as a click.
		var dpi = Screen.dpi > 0f? Screen.dpi: 100f;
		return (delta.sqrMagnitude <= (dpi * max_click_error) * (dpi * max_click_error));
	}

	public override bool can_drag
	{
		get { return false; }
	}

	public override void process_zoom()
	{
		_dragging = false;

		process_destroy();
		Config.field.set_tool("none");
	}
}
