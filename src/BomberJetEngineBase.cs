/*
 * Sets up the bomber jet engine as static data: a self-targeted instant skill adding 50 to speed
 * for 1000, handed with the BomberJetEngine type to a Baseclass that every instance shares.
 */
using UnityEngine;
using System.Collections;

public class BomberJetEngineBase : InstantSkill {
public override Baseclass base_class { get { return _base_class; } }
    /// <summary>
    /// Among the skills shown, only this one sets _casting_time, given as the float 2.0f.
    /// </summary>
    private static Hashtable _data =
            new Hashtable {
{"_id", 30058},
{"_name", "bomber_jet_engine"},
{"_description", "bomber_jet_engine_desc"},
{"_super_class", "InstantSkill"},
{"_aura", 	false},
{"_rotate", true},
{"_countdown", 1000.0f},
{"_range", 1.0f},
{"_target", Baseclass.target_self},
{"_targets_count", 1},
{"_projectile_speed", 25.0f},
{"_icon", "accelerator"},
{"_trigger", "tick"},
{"_cast_sound", string.Empty},
{"_effects", new ISkillEffect[]{
		new SkillEffectAttribute(new Hashtable {
				{"value", 50},
				{"type", 1},
				{"field", "speed"},
                {"duration", 1000},
                {"can_be_dispell", "false"}
			}),
    }
},
{"_item_name", "BomberJetEngine"},
{"_casting_time", 2.0f},
{"_item_category", "NoCategory"},

};

    public static Baseclass _base_class = new Baseclass(typeof(BomberJetEngine), _data);
}
