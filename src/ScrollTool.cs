/*
 * Field tool that casts a scroll item's skill on the battlefield. init reads the scroll's target
 * mode and skill from its params. A mouse down stores the press point, any move marks a drag, and
 * a click without a drag on a valid target casts the spell. A cast queues a "use_item" request,
 * spawns a temporary dummy object that uses the skill, and registers the scroll with
 * AttackManager. It switches the field back to no tool once no unspent scroll remains.
 */
using System.Collections;
using UnityEngine;

public class ScrollTool : BaseTool
{

	public enum

	Target {
		None = 0,
		Single = 1,
		AOE = 2,
	}

	protected Baseclass scroll;
	protected SkillBase skill;
	/// <summary>
	/// Single needs a living object the skill may hit under the press point; AOE accepts any point.
	/// </summary>
	protected Target scroll_target;
	private ObjectBase current_object;

	/// <summary>
	/// Press position recorded by process_mouse_down; the cast uses these, not the coordinates
	/// passed to process_click.
	/// </summary>
	protected float _x;
	protected float _y;

	private bool drag;

	protected Transform _cursor = null;
	protected Material _cursor_material = null;

	public override void init (Baseclass sub_tool, Hashtable prms = null)
	{
		scroll = sub_tool;

		// The "_target" param is matched to Target case-insensitively, so "aoe" gives AOE; a
		// missing or empty value means Single.
		string t = scroll.get_param<string> ("_target");
		if (!string.IsNullOrEmpty(t)) {
			scroll_target = (Target)System.Enum.Parse(scroll_target.GetType(),t,true);
		}
		else  {
			scroll_target = Target.Single;
		}

		int skill_id = scroll.get_param<int> ("_skill");
		skill = SkillsList.get_by_id(skill_id).get_new_class_instance() as SkillBase;

		drag = false;
	}

	public override void process_click (int x, int y)
	{
		if (!field.can_place_scroll(x, y)) {
			return;
		}

		// A click that ends a drag only clears the flag, so panning the view never spends a
		// scroll.
		if (drag) {
			drag = false;
			return;
		}

		if (!Config.is_player_user()) {
			ObjectBase obj = field.get_object_at((int)_x, (int)_y, true);

			// Checked before queuing, while this click's command is not yet counted in the queue.
			if (is_valid_target(obj) && have_a_scroll) {
				start_attack();
				Config.request_queue.add_stackable_command("use_item", new Hashtable() {
					{"item_id", (int)scroll.class_id}
				});
				
				use_scroll_skill(obj);
				 
				// Now counts the command just queued, so using the last owned scroll switches the
				// tool off.
				if (!have_a_scroll) {
					Config.field.set_tool("none");
				}
				
				Config.gui_manager.attack_units_panel.refresh();
				MonoSingleton<AttackManager>.Instance.AddAttackScroll(scroll.class_id);
			}
		}
	}

	/// <summary>
	/// A fresh dummy object carries the cast. Single-target scrolls sit on the target's world
	/// position. While tutorial Task5 runs, area scrolls land on the fixed cell (19, 24); otherwise
	/// they land at the press point.
	/// </summary>
	protected void use_scroll_skill(ObjectBase obj) {
		DummyObject dummy_cast = DummyObjectBase._base_class.get_new_instance() as DummyObject;
		if (scroll_target == Target.Single) {
			dummy_cast.set_world_position(obj.object_transform.position.x, obj.object_transform.position.z);
		}
		else if (TutorialManager.current_task != null && TutorialManager.current_task is Task5) {
           dummy_cast.set_position(19f, 24f);
        } else {
			dummy_cast.set_position(_x ,_y);
		}
		dummy_cast.init();

		field.add_unit_object(dummy_cast, AddObjectDlag.FORCE_ADD);


		// "_duration" may be stored as any type, so it goes through its string form; with no
		// duration the dummy lives 1 second.
		if (scroll.get_param<object> ("_duration") != null) {
			dummy_cast.LifeTime = float.Parse(scroll.get_param<object>("_duration").ToString());
		} else {
			dummy_cast.LifeTime = 1f;
		}
		
		// Each cast gets a new skill instance, so the SkillBase made in init is only a template.
		dummy_cast.use_skill(skill.base_class.get_new_class_instance() as SkillBase, obj);
	}

	protected void start_attack() {
		MonoSingleton<AttackManager>.Instance.check_attack();
	}

	public override void process_mouse_down(float x, float y) {
		_x = x;
		_y = y;
		drag = false;
	}

	public override void process_move (int x, int y)
	{
		drag = true;
	}

	public override void process_float_move(float x, float y) {
		if (_cursor) {
			_cursor.transform.position = new Vector3(x , 0f , y);
		}
	}

	protected bool is_valid_target(ObjectBase obj) {
		// AOE scrolls accept a null object. Other modes need an object that is alive and whose
		// mask at index 0 shares a bit with the skill's target mask.
		return (scroll_target == Target.AOE || (obj != null && !obj.is_dead && (obj.object_mask(0) & skill.target) > 0));
	}

	/// <summary>
	/// Owned scrolls minus those already queued in unsent "use_item" commands: owning 3 with 2
	/// queued gives true, and with 3 queued gives false.
	/// </summary>
	protected bool have_a_scroll {
		get {
			int scrolls_in_queue_number = 0;
			Config.request_queue.with_commands("use_item",delegate(RequestData r) {
				if ((int)r.data["item_id"]==scroll.class_id) {
					scrolls_in_queue_number++;
				}
			});
			
			return ItemsManager.count_by_id(this.scroll.class_id) > scrolls_in_queue_number;
		}
	}
}
