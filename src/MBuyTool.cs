/*
 * Main building purchase flow. init shows the safe zone, creates a preview at the view centre,
 * registers it with the safe zone and adds move arrows. Outside the tutorial it also opens the
 * object menu with a cancel button. Mouse down freezes the preview and mouse up lets it follow
 * again; process_move snaps it, keeps its safe-zone entry current and tints the cursor. A click
 * runs on_accept, which checks placement and worker availability; proceed_construcion then
 * enforces the per-tag limit, adds the building and queues create. process_destroy undoes init.
 */
using UnityEngine;
using System.Collections;

public class MBuyTool : BaseTool {
    private GameObject _arrows;
    protected Transform _cursor;
    protected ObjectBase _buy_object;
    protected Baseclass _sub_tool;
    protected Material _material;
    private int _prev_wall_x;
    private int _prev_wall_y;
    private int _next_wall_x;
    private int _next_wall_y;
    public MBuyTool() {
        _cursor = (Object.Instantiate(Resources.Load("Prefubs/Misc/highlight")) as GameObject).transform;
        ParentManager.set_temp_parent(_cursor);
        _material = _cursor.GetComponent<MeshRenderer>().sharedMaterial;
    }
    bool _moving;
    public override void init(Baseclass sub_tool, Hashtable prms = null) {
        Config.safe_zone_manager.show();
        _sub_tool = sub_tool;
        Vector2 center_corrds = Config.field.get_current_center_coords();
        _buy_object = sub_tool.get_new_instance();
        _buy_object.player = 1;
        _buy_object.id = -666;
        _buy_object.load_prefab();
        _buy_object.set_position((int)center_corrds.x, (int)center_corrds.y);
        Config.safe_zone_manager.add_object(_buy_object as BuildingBase);
        _arrows = Config.gui_manager.add_move_arrows_for_object(_buy_object);
        ParentManager.set_temp_parent(_buy_object.object_transform);
        _cursor.localScale = new Vector3(_sub_tool.width, 1, _sub_tool.height) * Config.CELL_SIZE;
        if (TutorialManager.tutorial_active == false) {
            ObjectMenu dlg = Config.gui_manager.show_menu_for_object(_buy_object);
            dlg.add_cancel_buy_button();
            // Any dialog opening ends the tool through on_cancel; process_destroy unsubscribes.
            Config.gui_manager.on_dialog_open += on_cancel;
        }
        _moving = true;
        // Runs once at once so the cursor is positioned and coloured before the first pointer
        // move.
        process_move(_buy_object.x, _buy_object.y);
    }
    public override bool can_drag { get { return true;} }
    public void on_accept() {
        if (this.field.can_place(_buy_object as BuildingBase, AddObjectDlag.CHECH_BUILD_ZONE)) {
            if(!Config.app_user.is_worker_awailable) {                
                // Construction waits for the dialog to call start_new_build; _bld_to_upgrade is
                // filled through the out parameter before that callback can run.
                WorkerManager.NoWorkerDialog(start_new_build, out _bld_to_upgrade);
                return;
            } else {
                proceed_construcion();
            }           
        } else {
            Config.gui_manager.spawn_float_text_world(LanguageManager.get_key("error_cannot_build_here"), _buy_object.transform.position, Color.red, 20);
        }
        // Reached after a build attempt or a placement error; the no-worker path returns before
        // it.
        Config.gui_manager.refresh_object_menu();
    }
    void on_cancel(BaseDialog dlg) {
        Config.field.set_tool("none");
    }
    private void proceed_construcion() {
        // A destroyed cursor means the tool has ended, which guards callbacks that arrive later.
        if (!_cursor) return;      
        int same_objects_count = FieldCacheManager.count(FieldCacheManager.TAG_CACHE, _buy_object.base_class.tag);
        int limit = LimitationManager.get_limit(_buy_object.base_class.tag);
        // Example: limit 3 with 3 buildings of that tag already present is refused.
        if (same_objects_count >= limit) {
            Config.gui_manager.spawn_error_text(LanguageManager.get_key("bld_shop_dialog_max_count", new object[] { _buy_object.base_class.name}));
            return;
        }
        BuildingBase building = _sub_tool.get_new_instance() as BuildingBase;
        // Uses id -1, unlike the preview's id.
        building.id = -1;        
        building.x = _buy_object.x;
        building.y = _buy_object.y;
        Config.field.add_bld_object(building, AddObjectDlag.CHECH_BUILD_ZONE);
        Config.request_queue.add_queued_command("create", new Hashtable() {
            {"class", _sub_tool.item_name},
            {"x", _buy_object.x},
            {"y", _buy_object.y}
        });
        SoundManager.Instance.play("build_start", _cursor.position);
        // For walls the tool stays active so further segments can be placed; other buildings end
        // the tool, and during the tutorial the field is locked.
        if(!_buy_object.is_wall) {
            Config.field.set_tool("none");
            if(TutorialManager.tutorial_active) {
                field.lock_field();
            }
        }
    }
    ObjectBase _bld_to_upgrade;
    void start_new_build() {
        // A positive end_time queues finish_build with gold computed from that end_time before the
        // new construction starts.
        if(_bld_to_upgrade.end_time> 0) {
            Config.request_queue.add_queued_command("finish_build", new Hashtable()  { {"object_id", _bld_to_upgrade.id}, {"gold", CostsManager.get_gold_for_seconds(_bld_to_upgrade.end_time) } });
        }
        proceed_construcion();
    }
    public override void process_click(int x, int y) {
        on_accept();
    }
    public override void process_mouse_down(float x, float y) {
        _moving = false;
    }
    public override void process_mouse_up(float x, float y) {
        _moving = true;
    }
    public override void process_move(int x, int y) {
        // Skipped after destruction or while the button is held.
        if (!_cursor || !_moving) return;    
        float corrector = 0f;
        Vector3 coords = new Vector3(x * Config.CELL_SIZE + 0.5f * Config.CELL_SIZE * _sub_tool.width, corrector, y * Config.CELL_SIZE + 0.5f * Config.CELL_SIZE * _sub_tool.height);
        _cursor.transform.position = coords;
        // Removing and re-adding the entry keeps the safe zone in step with the preview's new
        // cell.
        Config.safe_zone_manager.remove_object(_buy_object as BuildingBase);
        _buy_object.set_position(x, y);
        Config.safe_zone_manager.add_object(_buy_object as BuildingBase);
        Color color;
        if (this.field.can_place(_buy_object as BuildingBase, AddObjectDlag.CHECH_BUILD_ZONE)) {
            color = Color.green;
            color.a = 0.5f;
        } else {
            color = Color.red;
            // Invalid spots are tinted more opaque (0.7) than valid ones (0.5).
            color.a = 0.7f;
        }
        _material.SetColor("_Color", color);
    }
    public override void process_destroy() {
        Config.gui_manager.on_dialog_open -= on_cancel;       
        Config.safe_zone_manager.remove_object(_buy_object as BuildingBase);
        Config.safe_zone_manager.hide();
        if(_arrows)
            Object.DestroyImmediate(_arrows);
        if (_cursor)
            Object.DestroyImmediate(_cursor.gameObject);

        if (_buy_object) {
            // Shadows are removed before the preview object is destroyed.
            Config.shadow_manager.RemoveShadow(_buy_object as BuildingBase);
            Config.substrate_manager.RemoveShadow(_buy_object as BuildingBase);
            Object.DestroyImmediate(_buy_object.gameObject);
        }
    }
}
