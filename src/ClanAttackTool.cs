/*
 * Places a single clan-attack unit built from HumanClanAttackObjectBase._base_class rather than
 * from the sub tool. It applies the same safe-zone, play-zone and timer checks as the base tool,
 * queues use_clan_attack, records the attack, and then switches the field tool to "none", so one
 * selection yields one unit.
 */
using UnityEngine;

public class ClanAttackTool : AttackTool {

    protected override void place_unit(float x, float y) {
        if (Config.safe_zone_manager.contains((int)x, (int)y) == 1) {
            Config.gui_manager.spawn_error_text(LanguageManager.get_key("attack_to_close"));
            Config.safe_zone_manager.start_fade();
            return;
        }
        if (this.field.can_place((int)x, (int)y, AddObjectDlag.CHECH_PLAY_ZONE) && _place_timer < Time.time) {
            AttackManager.Instance.check_attack();
            UnitBase unit = HumanClanAttackObjectBase._base_class.get_new_instance() as UnitBase;
            unit.set_position(x, y);
            unit.player = Config.current_player;
            unit.init();
            this.field.add_unit_object(unit, AddObjectDlag.CHECH_BUILD_ZONE);
            Config.request_queue.add_queued_command("use_clan_attack");
            AttackManager.Instance.AddClanAttackItem(HumanClanAttackObjectBase._base_class.class_id);
            Config.field.set_tool("none");
        }
    }
}
