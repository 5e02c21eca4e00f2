/*
 * Places defenders in the player's own base, reusing AttackTool's click and hold timing.
 * place_unit checks the deploy zone and throttles attempts to one per 0.2 s. It rejects unit types
 * that cannot defend, giving a per-type message, and rejects a unit that would overflow defender
 * capacity. Otherwise it queues a deploy_unit command with coordinates scaled by 5; no unit is
 * created locally. A press over an existing unit reverts it instead.
 */
using UnityEngine;
using System.Collections;

public class DeployTool : AttackTool {
	private UnitBase _unit;
	public override void init(Baseclass sub_tool, Hashtable prms = null) {
		// Leaves the existing item and sub tool untouched when either argument is null.
		if(prms == null || sub_tool == null) return;
		_user_item = prms["user_item"] as UserItem;
		_sub_tool = sub_tool;
	}
	/// <summary>
	/// Creates a half-size attack cursor; called by EditorDeployTool.init.
	/// </summary>
	protected void init_cursor() {
		_cursor = ResourcesManager.GetInstatinatedPrefab("Prefubs/Misc/attack_cursor").transform;
		_cursor.localScale = _cursor.localScale * 0.5f;
		_cursor_material = _cursor.renderer.sharedMaterial;
	}
	protected override void place_unit(float x, float y) {
		if (this.field.can_place_deploy_unit(x, y) && _place_timer < Time.time) {
			// The timer is set before validation, so rejected attempts also throttle repeated
			// error texts during a drag.
			_place_timer = Time.time + 0.2f;
            bool can_to_be_defender = _user_item.baseclass.can_to_be_defender;
            if (!can_to_be_defender) {
                string text = getTextIsntDefender(_user_item.baseclass.item_name);
                Config.gui_manager.spawn_error_text(text);
                return ;
            }
            // Example: 20 defenders + size 5 = 25 > 24 is refused; a total equal to the capacity
            // is allowed.
            if (DefenceUnitsManager.total_size + _user_item.baseclass.size > UnitsCapacityManager.get_total_units_protectors_capacity()) {
                Config.gui_manager.spawn_error_text(LanguageManager.get_key("not_enough_size_for_defenders"));
                return;
            }
            Config.request_queue.add_queued_command("deploy_unit", new Hashtable() {
                {"item_id", _user_item.item_id},
                {"x", (int)(x * 5)},
                {"y", (int)(y * 5)}
            });
		}
	}

	/// <summary>
	/// Maps a unit class name to its localized error; any name not listed is returned as it is.
	/// </summary>
	private string getTextIsntDefender(string unit_type) {
		string text = unit_type;
		switch (unit_type) {
			case "HumanShoker":
				text = LanguageManager.get_key("error_shoker_not_defender");
				break;
			case "HumanSniper":
				text = LanguageManager.get_key("error_sniper_not_defender");
				break;
			case "HumanThief":
				text = LanguageManager.get_key("error_thief_not_defender");
				break;
			case "HumanBomber":
				text = LanguageManager.get_key("error_bomber_not_defender");
				break;
			case "HumanChemist":
				text = LanguageManager.get_key("error_chemist_not_defender");
				break;
			case "HumanHealer":
				text = LanguageManager.get_key("error_healer_not_defender");
				break;
			case "HumanAssassin":
				text = LanguageManager.get_key("error_assassin_not_defender");
				break;
		}
		return text;
	}

	public override void process_float_move(float x, float y) {
		if (_mouse_down) {
			
			if (!_deploying) {
				if ((Input.mousePosition - _start_mouse_position).sqrMagnitude > 125) {
					_drag_timer = float.MaxValue;
				}
			}
			if (_deploying) {
				_old_x = x;
				_old_y = y;
			}
		}
	}

	/// <summary>
	/// A successful revert consumes the press, so no click or hold timing starts.
	/// </summary>
	public override void process_mouse_down(float x, float y) {
		if (process_revert_unit()) {
			return;
		}
		base.process_mouse_down(x, y);
	}
}
