/*
 * Editor move tool: at the end of a move it re-adds the object with a build-zone check, and each
 * object's execute_editor_tool decides whether it can be selected.
 */
using UnityEngine;

public class EditorMoveTool : NMoveTool {
    protected override void end_move() {
        field.add_object(_last_obj, AddObjectDlag.CHECH_BUILD_ZONE);
    }
    protected override bool is_success_select(ObjectBase obj) {
        return obj.execute_editor_tool();
    }
}
