/*
 * Deploys donated units one at a time on a half-second timer. on_init copies the clan user's
 * donate list when not in replay mode. After that, each due process_move deploys the first entry
 * at this object's cell and removes it. Once the list is empty, the next due tick destroys the
 * object.
 */
using System.Collections.Generic;
using UnityEngine;

public class HumanClanAttackObject : HumanClanAttackObjectBase {
    List<DonateData> _deploy_data;

    float _deploy_timer;

    public override void on_init() {
        if (!_replay_mode) _deploy_data = new List<DonateData>(Config.app_user.ClanUser.donate_data);
        // With the timer at zero, the first process_move call is already due.
        _deploy_timer = 0;
    }

    protected override void process_move() {
        if (_deploy_timer < Time.time) {

            if (_deploy_data.Count > 0) {
                // Each entry's item_id chooses the class to instantiate, and its level is passed
                // along to deploy_unit.
                DonateData dd = _deploy_data[0];
                Baseclass bc = Shoppables.get_by_id(dd.item_id);
                UnitBase unit = bc.get_new_instance() as UnitBase;
                unit.player = 0;
                unit.set_position(_x, _y);

                Config.field.deploy_unit(unit, dd.level);

                _deploy_data.RemoveAt(0);
            } else {
                destroy();
            }


            // For example, a deploy at Time.time 10 holds off the next deploy, or the destroy,
            // until 10.5.
            _deploy_timer = Time.time + 0.5f; 
        }
    }

    public override bool is_temp_object { 
        get { return true; } 
    }

}
