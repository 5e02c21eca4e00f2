/*
 * Declares the silence grenade's static skill definition: one shared Hashtable of settings, with a
 * single SkillEffectSilence, wrapped with the AOESilenceGrenade type in a Baseclass that every
 * instance returns from base_class.
 */
using UnityEngine;
using System.Collections;

public class AOESilenceGrenadeBase : GrenadeSkill {
    public override Baseclass base_class { get { return _base_class; } }

    private static Hashtable _data = 
new Hashtable{
{"_id", 30055},
{"_name", "silence_name"},
{"_description", "silence_nade_desc"},
{"_super_class", "GrenadeSkill"},
{"_projectile_path", "Prefubs/Skills/grenade"},
{"_effect_path", "human_silence"},
{"_aura", false},
{"_rotate", true},
{"_countdown", 10.0f},
{"_range", 15.0f},
{"_target", 128},
{"_targets_count", 1},
{"_projectile_speed", 10.0f},
{"_icon", "silence"},
{"_trigger", "tick"},
{"_cast_sound", string.Empty},
{"_effects", new ISkillEffect[]
    {
        new SkillEffectSilence(new Hashtable{
            {"radius", 10},
            {"duration", 10},
            }),

    }
},
{"_item_name", "AOESilenceGrenade"},
{"_item_category", "NoCategory"},
};

    /// <summary>
    /// Static field initializers run in text order, so _data is already built here; if this line
    /// were moved above it, it would receive null.
    /// </summary>
    public static Baseclass _base_class = new Baseclass(typeof(AOESilenceGrenade), _data);
}
