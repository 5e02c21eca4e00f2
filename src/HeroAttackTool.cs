/*
 * Deploys a hero during an attack. init needs a non-null prms holding the hero item and a
 * callback, and caches the hero's level and power-up level. place_unit creates a HeroBase carrying
 * both values, records the attack and the user, switches the tool to "none" and passes the unit to
 * the callback. Unlike the base tool, it neither checks _place_timer nor queues use_item.
 */
using UnityEngine;
using System.Collections;

public class HeroAttackTool : AttackTool {
    private int level;
    private int powerup_level;

    protected UnitAttackDelegate callback;
    protected HeroItem hero;
    private Baseclass hero_class;

    public override void init(Baseclass sub_tool, Hashtable prms) {
        hero = prms["hero"] as HeroItem;
        hero_class = sub_tool;
        callback = prms["callback"] as UnitAttackDelegate;
        level = hero.Level;
        powerup_level = hero.PowerUp;
        // Called last; the base stores the sub tool and reads user_item from the same table.
        base.init(sub_tool, prms);
    }

    protected override void place_unit (float x, float y) {
        if (Config.safe_zone_manager.contains((int)x, (int)y) == 1) {
            Config.gui_manager.spawn_error_text(LanguageManager.get_key("attack_to_close"));
            Config.safe_zone_manager.start_fade();
            return;
        }
        if (this.field.can_place((int)x, (int)y, AddObjectDlag.CHECH_PLAY_ZONE)) {
            AttackManager.Instance.check_attack();
            HeroBase unit = hero_class.get_new_instance() as HeroBase;
            unit.set_position(x, y);
            unit.player = Config.current_player;
            unit.level = level;
            unit.powerup_level = powerup_level;
            this.field.deploy_unit(unit, -1);


            AttackManager.Instance.AddAttackItem(hero_class.class_id);
            AttackManager.Instance.AddHeroAttack(unit, Config.app_user.user_id);
            Config.field.set_tool("none");
            if (callback != null) {
                callback(unit);
            }
        }
    }
}
