/*
 * Places a hero in the player's own base. Instead of creating a unit, it queues deploy_hero with
 * coordinates scaled by 5, switches to deploy_tool and notifies the callback with null. A press
 * over a unit reverts it first. process_float_move is empty, so pointer positions are never
 * recorded for hold placement.
 */
using UnityEngine;
using System.Collections;

public class HeroDeployTool : HeroAttackTool {
    public override void init(Baseclass sub_tool, Hashtable prms) {
        base.init(sub_tool, prms);
    }

    protected override void place_unit(float x, float y) {
        if (this.field.can_place_deploy_unit(x, y)) {
            Config.request_queue.add_queued_command("deploy_hero", new Hashtable() {
                {"hero_id", hero.HeroId},
                {"x", (int)(x * 5)},
                {"y", (int)(y * 5)}
            });
            Config.field.set_tool("deploy_tool");
            // A delegate bound to a static method has a null Target, so such a callback is not
            // invoked here.
            if (callback != null && callback.Target != null) {
                callback(null);
            }
        }
    }
    public override void process_mouse_down(float x, float y) {
        if (process_revert_unit()) {
            return;
        }
        base.process_mouse_down(x, y);
    }
    public override void process_float_move(float x, float y) {
        
    }
}
