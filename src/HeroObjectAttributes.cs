/*
 * Hero attributes that scale base damage and max hitpoints by the powerup bonus on reset, and
 * clamp hitpoints while raising on_hitpoints_changed after each set.
 */
using UnityEngine;

public class HeroObjectAttributes : ObjectAttributes
{
    public SimpleDelegate on_hitpoints_changed;

    public override void reset()
    {
        base.reset();
        int powerup_level = (obj as HeroBase).powerup_level;
        if (powerup_level != 0)
        {
            // A bonus of 0.25 multiplies both base values by 1.25.
            float num = 1f + SharedConfig.hero_powerup_attribute_bonus[powerup_level];
            damage.base_value *= num;
            max_hitpoints.base_value *= num;
        }
    }

    public override float hitpoints
    {
        get
        {
            return _hitpoints;
        }
        set
        {
            _hitpoints = Mathf.Clamp(value, 0f, max_hitpoints.value);
            if (on_hitpoints_changed != null)
            {
                on_hitpoints_changed();
            }
        }
    }
}
