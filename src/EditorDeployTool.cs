/*
 * Editor placement of units. init creates the cursor and a preview object with a placeholder id,
 * and opens the object menu with a cancel button. The preview follows every pointer move.
 * place_unit adds a unit directly with the next editor id and player 1, at most once per 0.2 s,
 * and process_destroy removes the preview.
 */
using UnityEngine;
using System.Collections;

public class EditorDeployTool : DeployTool {
    protected ObjectBase _buy_object;
    public override void init(Baseclass sub_tool, Hashtable prms = null) {
        _sub_tool = sub_tool;
        init_cursor();
        _buy_object = sub_tool.get_new_instance();
        _buy_object.player = 1;
        _buy_object.id = -666;
        _buy_object.load_prefab();
        ObjectMenu dlg = Config.gui_manager.show_menu_for_object(_buy_object);
        dlg.add_cancel_buy_button();
    }
    public override void process_float_move(float x, float y) {
        base.process_float_move(x, y);
        // The base records coordinates only while deploying, but the preview follows the pointer
        // on every move.
        _buy_object.set_world_position(x, y);
    }

    protected override void place_unit(float x, float y) {
        if (this.field.can_place_deploy_unit(x, y) && _place_timer < Time.time) {
            UnitBase unit = _sub_tool.get_new_instance() as UnitBase;
            unit.id = EditorManager.Instance.next_object_id;
            unit.set_position(x, y);
            unit.player = 1;
            Config.field.add_object(unit, AddObjectDlag.CHECH_BUILD_ZONE);
            _place_timer = Time.time + 0.2f;
        }
    }
    public override void process_destroy() {
        base.process_destroy();
        if (_buy_object) {
            Object.DestroyImmediate(_buy_object.gameObject);
        }
    }
}
