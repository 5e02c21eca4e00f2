/*
 * Turns mouse input into troop placement during an attack. A press records its time and screen
 * position. A release within 0.2 s places one unit at the release point. Holding for more than 0.3
 * s without moving the pointer more than about 11 pixels switches to deploying mode, in which
 * update places a unit at the last recorded pointer position about every 0.065 s. Each placement
 * deploys the unit, queues a stackable use_item command, and drops the sub tool once commands
 * already in the queue would use up the item's count. process_revert_unit lets subclasses take
 * back a unit under the cursor instead of starting a press.
 */
using UnityEngine;
using System.Collections;
public class AttackTool : BaseTool {
    private float _last_x;
    private float _last_y;
    protected bool _mouse_down = false;
    protected bool _deploying = false;
    protected float _drag_timer;
    protected float _place_timer;
    protected float _click_timer;
    protected Vector3 _start_mouse_position;
    protected float _old_x;
    protected float _old_y;
    protected UserItem _user_item;
    protected Baseclass _sub_tool;
    public override void init(Baseclass sub_tool, Hashtable prms = null) {
        if (prms != null) {
            _user_item = prms["user_item"] as UserItem;
        }
        _sub_tool = sub_tool;
    }
    public override void process_mouse_down(float x, float y) {
        _deploying = false;
        _mouse_down = true;
        // If the button is still held after this moment, update switches to deploying mode, unless
        // pointer movement has already pushed the timer out of reach.
        _drag_timer = Time.time + 0.3f;
        // Compared in process_mouse_up to tell a short click from a long hold.
        _click_timer = Time.time;
        _start_mouse_position = Input.mousePosition;
    }
    /// <summary>
    /// Looks for a unit under the mouse. For a non-hero unit it either queues revert_unit or shows
    /// a camp-space error, and returns true either way, so the caller skips its own press handling.
    /// The hero branch queues revert_hero and then reaches the final return false.
    /// </summary>
    public virtual bool process_revert_unit() {
        UnitBase unit = this.field.get_unit_at_mouse();
        if(unit != null) {
            if (unit.base_class.shoppable && unit.base_class.get_param<string>("_shop_department") == "heroes") {
                Config.request_queue.add_queued_command("revert_hero", new Hashtable() {
                    {"hero_id", unit.base_class.class_id},
                    {"x", unit.transform.position.x},
                    {"y", unit.transform.position.z}
                });
            } else {
                // Example: 40 alive, unit size 5, capacity 45 gives 45 <= 45, so the revert is
                // queued; with size 6 it is refused with the error text.
                if (UnitsCapacityManager.get_total_alive_units_size() + unit.base_class.size <= UnitsCapacityManager.get_total_units_capacity()) {
                    Config.request_queue.add_queued_command("revert_unit", new Hashtable() {
                        {"item_id", unit.base_class.class_id},
                        {"x", unit.transform.position.x},
                        {"y", unit.transform.position.z}
                    });
                    return true;
                } else {
                    Config.gui_manager.spawn_error_text(LanguageManager.get_key("not_enough_size_in_camp"));
                    return true;
                }
            }
        }
        return false;
    }
    public override void process_mouse_up(float x, float y) {
        _mouse_down = false;
        _deploying = false;
        if (_sub_tool == null) return;
        // Only a press released within 0.2 s places a unit here; longer holds place units through
        // the deploying path in update.
        if (_click_timer + 0.2f > Time.time) {
            place_unit(x, y);
        }
    }
    public override void update() {
        if (_mouse_down) {
            // While deploying, a unit is placed only after _place_timer passes. _old_x/_old_y from
            // process_float_move are divided by CELL_SIZE before being passed as placement
            // coordinates.
            if (_sub_tool != null && _deploying && Time.time > _place_timer) {
                place_unit(_old_x / Config.CELL_SIZE, _old_y / Config.CELL_SIZE);
                _place_timer = Time.time + 0.065f;
            } else {
                // Also reached while deploying but before _place_timer passes; setting _deploying
                // again changes nothing then.
                if (Time.time > _drag_timer) {
                    _deploying = true;
                }
            }
        }
    }
    public override void process_float_move(float x, float y) {
        if (_mouse_down) {
            if (!_deploying) {
                // Moving more than sqrt(125), about 11.2 pixels, before deploying starts pushes
                // the drag timer to float.MaxValue. The hold then never turns into deploying, and
                // can_drag stays true.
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
    /// Panning is blocked only while units are being drag-deployed.
    /// </summary>
    public override bool can_drag {
        get { return !_deploying; }
    }
    protected Transform _cursor;
    protected Material _cursor_material;
    protected virtual void place_unit (float x, float y) {
        // A safe-zone result of 1 rejects the spot with an error text and fades the safe zone in;
        // nothing is deployed.
        if(Config.safe_zone_manager.contains((int)x, (int)y) == 1) {
            Config.gui_manager.spawn_error_text(LanguageManager.get_key("attack_to_close"));
            Config.safe_zone_manager.start_fade();
            return;
        }
        if (this.field.can_place((int)x, (int)y, AddObjectDlag.CHECH_PLAY_ZONE) && _place_timer < Time.time) {
            AttackManager.Instance.check_attack();
            UnitBase unit = _sub_tool.get_new_instance() as UnitBase;
            unit.set_position(x, y);
            unit.player = Config.current_player;
            this.field.deploy_unit(unit, -1);

            // Reset, then with_commands runs CheckUnitsCount over the queued use_item commands, so
            // units_in_queue ends as the number still pending for this item.
            this.units_in_queue = 0;
            Config.request_queue.with_commands("use_item", CheckUnitsCount);
            // Checked before this placement's command is queued. Example: count 3 with 2 pending
            // gives 3-1 <= 2, so the sub tool is cleared and later presses place nothing.
            if (_user_item.count <= 1 || (_user_item.count - 1) <= this.units_in_queue) {
                _sub_tool = null;
                _mouse_down = false;
            }
            Config.request_queue.add_stackable_command("use_item", new Hashtable() {{"item_id", _user_item.item_id}});
            Config.gui_manager.refresh_gui();
            AttackManager.Instance.AddAttackItem(_user_item.item_id);
        }
    }
    private int units_in_queue = 0;
    /// <summary>
    /// Callback for with_commands; counts only commands whose item_id matches the current item.
    /// </summary>
    private void CheckUnitsCount(RequestData r) {
        if ((int)r.data["item_id"] == _user_item.item_id) {
            this.units_in_queue++;
        }
    }
}
