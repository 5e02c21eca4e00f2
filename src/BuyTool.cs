/*
 * Places buildings on the grid using a highlight cursor and a preview model. The constructor
 * creates the highlight, and init instantiates the sub tool's prefab as the preview and scales the
 * cursor to the footprint. process_move snaps both to the cell, tints the cursor green or red at
 * half opacity by placement validity, and builds at once while the left button is held.
 * process_click also builds, and process_destroy removes both objects.
 */
using UnityEngine;
using System.Collections;

public class BuyTool : BaseTool {
    protected Transform _cursor;
    protected Transform _buy_object;
    protected Baseclass _sub_tool;
    protected Material _material;
    public BuyTool() {
        _cursor = (Object.Instantiate(Resources.Load("Prefubs/Misc/highlight")) as GameObject).transform;
        ParentManager.set_temp_parent(_cursor);
        // sharedMaterial is edited, so the colour set in process_move applies to every renderer
        // using this highlight material.
        _material = _cursor.GetComponent<MeshRenderer>().sharedMaterial;
    }
    public override void init(Baseclass sub_tool, Hashtable prms = null) {
        _sub_tool = sub_tool;
        _buy_object = (Object.Instantiate(Resources.Load(sub_tool.prefab_path)) as GameObject).transform;
        ParentManager.set_temp_parent(_buy_object);
        // A zero y scale keeps the highlight flat at footprint size.
        _cursor.localScale = new Vector3(_sub_tool.width, 0, _sub_tool.height) * Config.CELL_SIZE;
    }
    public override void process_click(int x, int y) {
        if (this.field.can_place(x, y, _sub_tool.width, _sub_tool.height, AddObjectDlag.CHECH_BUILD_ZONE)) {
            BuildingBase building = _sub_tool.get_new_instance() as BuildingBase;
            building.set_position(x, y);
            building.player = Config.current_player;
            this.field.add_object(building, AddObjectDlag.CHECH_BUILD_ZONE);
        }
    }
    public override void process_move(int x, int y) {
        float corrector = 0f;
        // Centres the footprint: x = 3, width 2 gives 3c + 0.5·c·2 = 4c, where c is CELL_SIZE.
        Vector3 coords = new Vector3(x * Config.CELL_SIZE + 0.5f * Config.CELL_SIZE * _sub_tool.width, corrector, y * Config.CELL_SIZE + 0.5f * Config.CELL_SIZE * _sub_tool.height);
        _cursor.transform.position = coords;
        _buy_object.transform.position = coords;
        Color color;
        if (this.field.can_place(x, y, _sub_tool.width, _sub_tool.height, AddObjectDlag.CHECH_BUILD_ZONE)) {
            color = Color.green;
            // Holding the left button while moving adds a building on every valid cell the pointer
            // passes.
            if (Input.GetMouseButton(0)) {
                BuildingBase building = _sub_tool.get_new_instance() as BuildingBase;
                building.set_position(x, y);
                building.player = Config.current_player;
                this.field.add_object(building, AddObjectDlag.CHECH_BUILD_ZONE);
            }
        } else {
            color = Color.red;
        }
        color.a = 0.5f;
        _material.SetColor("_Color", color);
    }
    public override void process_destroy() {
        // Each object is destroyed only if it still exists.
        if (_cursor) {
            Object.DestroyImmediate(_cursor.gameObject);
        }
        if (_buy_object) {
            Object.DestroyImmediate(_buy_object.gameObject);
        }
    }
}
