/*
 * Editor placement of buildings. On a click where the preview fits, it creates a building at the
 * preview's position with the next editor id and player 1. For a buildsite preview it creates the
 * class named by the sub tool's produce value. Chargeable turrets start with output equal to their
 * capacity.
 */
using UnityEngine;

public class EditorBuyTool : MBuyTool {
    public override void process_click(int x, int y) {
        if (this.field.can_place(_buy_object as BuildingBase, AddObjectDlag.CHECH_BUILD_ZONE)) {
            Baseclass class_to_create = _sub_tool;
            if((_buy_object as BuildingBase).is_buildsite) {
                class_to_create = ObjectBase.class_baseclass_from_name(_sub_tool.produce);
            }
            BuildingBase building = class_to_create.get_new_instance() as BuildingBase;
            building.id = EditorManager.Instance.next_object_id;
            building.x = _buy_object.x;
            building.player = 1;
            building.y = _buy_object.y;
            if(building is ChargableTurretBase) {
                building.output = building.base_class.capacity;
            }
            Config.field.add_bld_object(building, AddObjectDlag.CHECH_BUILD_ZONE);
        }
    }
}
